/*
 * Declares the managed view of a COM dual interface through which .NET code reads and configures a
 * transformation object, using vtable calls, while script clients reach the same members through
 * IDispatch by the listed dispatch identifiers. Code casts a COM object to this interface, and the
 * runtime then forwards each property access to the native object. Strings are marshaled as BSTR,
 * untyped values as VARIANT and nested objects as interface pointers.
 */
namespace DTS
{
    /// <summary>
    /// The Guid is the interface identifier the runtime passes to QueryInterface when code casts a
    /// COM object to this type, so it must match the native definition exactly. The flags mark the
    /// interface as dual and as closed to members added at run time.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("10020D07-EB1C-11CF-AE6E-00AA004A34D5")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    public interface Transformation2 : Transformation
    {
        /// <summary>
        /// The order of the members fixes the vtable slot each early-bound call uses. Inserting,
        /// removing or reordering a member misroutes every later call, even though the DispId
        /// values still work for late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        IDTSStdObject Parent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        [System.Runtime.InteropServices.DispId(7)]
        Properties Properties { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(7)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// Name has both accessors, so the object can be renamed through this interface; the setter
        /// sends the value one way only, as an [In] BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(9)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(9)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// TransformServer is returned as an IDispatch pointer typed only as object. Unless it is
        /// cast to a known interface, its members are reached by late binding, for example through
        /// dynamic.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        object TransformServer { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(10)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]get; }
        [System.Runtime.InteropServices.DispId(11)]
        Properties TransformServerProperties { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(11)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// TransformServerParameter travels as a VARIANT in both directions. Any value a VARIANT
        /// can hold may be assigned, and the getter returns a boxed value whose runtime type is
        /// chosen by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        object TransformServerParameter { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(12)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(12)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// TransformFlags is a plain 32-bit integer rather than an enum, so combined values pass
        /// through as given and no bit check is made on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        int TransformFlags { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(13)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(13)][param: System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(14)]
        Columns SourceColumns { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(14)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        [System.Runtime.InteropServices.DispId(15)]
        Columns DestinationColumns { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(15)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// ForceSourceBlobsBuffered is marshaled as the underlying integer of DTSForceMode, so an
        /// undeclared number cast to the enum also reaches the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        DTSForceMode ForceSourceBlobsBuffered { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(16)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(16)][param: System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// ForceBlobsInMemory has no MarshalAs attribute, so as a COM interface parameter it is
        /// marshaled by default as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        bool ForceBlobsInMemory { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(17)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(17)][param: System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(18)]
        int InMemoryBlobSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(18)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(18)][param: System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// TransformServerID has only a getter, unlike TransformPhases below, so it cannot be
        /// changed through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        string TransformServerID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(19)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
        [System.Runtime.InteropServices.DispId(20)]
        int TransformPhases { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(20)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(20)][param: System.Runtime.InteropServices.In]set; }
    }
}
