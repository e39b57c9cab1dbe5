/*
 * Declares the managed form of a COM dual interface for one property of a parent object: its name,
 * property set, numeric ID, whether it holds its default, and a read-write value. Callers get an
 * instance from a COM object, and the runtime sends each member call to the unmanaged code, either
 * through the vtable or, when late-bound, through IDispatch using the DispId on that member.
 */
namespace DTS {
    
    
    /// <summary>
    /// ComImport with the Guid below makes casts and QueryInterface use that interface ID; the
    /// flags mark it dual, so vtable and dispatch calls both work, and non-extensible, so no
    /// members beyond these are expected at run time.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Reflection.DefaultMemberAttribute("Value")]
    [System.Runtime.InteropServices.GuidAttribute("10020E07-EB1C-11CF-AE6E-00AA004A34D5")]
    public interface OleDBProperty2 : DTS.OleDBProperty {
        
        /// <summary>
        /// Comes back as a COM interface pointer wrapped in a runtime callable wrapper, not as a
        /// managed object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        DTS.IDTSStdObject Parent {
            // InternalCall leaves the accessor without a managed body; the runtime performs the
            // COM call itself.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        DTS.Properties Properties {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is the dispatch default member and matches DefaultMemberAttribute("Value"), so
        /// late-bound code that reads or assigns the object itself reaches this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        object Value {
            // Struct marshals as a VARIANT, so the boxed type depends on the COM side: a VT_I4
            // arrives as int, a VT_BSTR as string.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is only passed in, converted to a VARIANT; a .NET null goes across as an
            // empty VARIANT.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string PropertySet {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A 32-bit int maps directly to the COM integer, so no MarshalAs is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int PropertyID {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// In a COM interface a bool marshals as VARIANT_BOOL by default, where -1 means true and 0
        /// false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool IsDefaultValue {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
