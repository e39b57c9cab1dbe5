/*
 * Defines the managed COM view of a transformation set. The set carries its own Transformations
 * and Lookups collections, integer and row-range settings, formatting strings for the exception
 * file, and four query strings each paired with a Columns collection. Callers configure the set
 * through the setters and read values back through the getters. Each access is forwarded to the
 * native object, with strings sent as BSTR, row values as VARIANT and sub-objects as interface
 * pointers. Because the interface is dual, scripts reach the same members by DispId.
 */
namespace DTS
{
    /// <summary>
    /// The Guid must equal the native interface identifier. Casting a COM object to this type
    /// issues QueryInterface for that identifier and throws InvalidCastException if the object does
    /// not answer.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("10021106-EB1C-11CF-AE6E-00AA004A34D5")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    public interface TransformationSet : IDTSStdObject
    {
        /// <summary>
        /// Declaration order defines the vtable layout used by early-bound calls, while the DispIds
        /// serve late-bound calls, so both must stay unchanged when this interface is edited.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        IDTSStdObject Parent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// Properties has only a getter. The collection it returns is a runtime callable wrapper,
        /// which holds its native reference until the wrapper is collected or released with
        /// Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Properties Properties { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(7)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// Name and Description both have setters that take [In] BSTR values, so changes flow only
        /// toward the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(9)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(9)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(11)]
        string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(11)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(11)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// ProgressRowCount and MaximumErrorCount are plain 32-bit integers with no range check on
        /// the managed side, so zero or negative values are forwarded as given.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        int ProgressRowCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(12)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(12)][param: System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(13)]
        int MaximumErrorCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(13)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(13)][param: System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// ExceptionFileName is a settable BSTR; this interface performs no path check or file
        /// access of its own.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        string ExceptionFileName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(14)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(14)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// FetchBufferSize is likewise an unchecked 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        int FetchBufferSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(15)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(15)][param: System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// Transformations and Lookups have only getters, so these collections cannot be replaced
        /// by assignment through this interface; only the objects they return can be worked with.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        Transformations Transformations { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(16)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// ExceptionFileColumnDelimiter, ExceptionFileRowDelimiter and ExceptionFileTextQualifier
        /// are independent strings, and nothing here checks that they differ from one another.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        string ExceptionFileColumnDelimiter { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(17)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(17)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(18)]
        string ExceptionFileRowDelimiter { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(18)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(18)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(19)]
        Lookups Lookups { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(19)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// FirstRow and LastRow are VARIANTs. Assigning a managed int, long or decimal boxes it
        /// into the matching VARIANT type, VT_I4, VT_I8 or VT_DECIMAL, and the getter returns
        /// whatever type the native object stored.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        object FirstRow { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(20)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(20)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(21)]
        object LastRow { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(21)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(21)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// RowsComplete and RowsInError are read-only VARIANTs. Unboxing requires the exact boxed
        /// type, so a direct (int) cast throws InvalidCastException if an Int64 or a Decimal comes
        /// back, while Convert.ToInt64 handles either.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        object RowsComplete { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(22)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]get; }
        [System.Runtime.InteropServices.DispId(23)]
        object RowsInError { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(23)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]get; }
        /// <summary>
        /// DestinationColumnDefinitions takes DispId 31 after RowsInError's 23. The gap is part of
        /// the type library numbering and must be kept for late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        Columns DestinationColumnDefinitions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(31)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// Each query string from here on is paired with a Columns collection at the next DispId,
        /// for example InsertQuery at 32 with InsertQueryColumns at 33. The strings can be set,
        /// while the collections have only getters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        string InsertQuery { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(32)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(32)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(33)]
        Columns InsertQueryColumns { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(33)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// UpdateQuery at 34 and UpdateQueryColumns at 35 keep that pairing: the query text is
        /// writable and its columns are read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        string UpdateQuery { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(34)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(34)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(35)]
        Columns UpdateQueryColumns { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(35)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        [System.Runtime.InteropServices.DispId(36)]
        string DeleteQuery { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(36)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(36)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(37)]
        Columns DeleteQueryColumns { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(37)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// UserQuery at 38 and UserQueryColumns at 39 form the last of the four query and column
        /// pairs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        string UserQuery { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(38)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(38)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
        [System.Runtime.InteropServices.DispId(39)]
        Columns UserQueryColumns { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(39)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }
        /// <summary>
        /// ExceptionFileOptions is marshaled as the underlying integer of DTSExceptionFileOptions.
        /// A C# enum accepts any underlying value, so an undeclared combination cast to the type is
        /// forwarded unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        DTSExceptionFileOptions ExceptionFileOptions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(40)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(40)][param: System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// As the last declared member, this property occupies the final vtable slot. Any member
        /// added after it must also exist at that slot in the native interface, or early-bound
        /// calls to it will fail.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        string ExceptionFileTextQualifier { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(41)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(41)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }
    }
}
