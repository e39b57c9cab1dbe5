/*
 * Declares managed views of three COM interfaces so that .NET code can drive a bulk insert task
 * object and the column objects and column collections that go with it. None of the members has a
 * managed body. Each one is marked InternalCall on a ComImport interface, so the runtime wraps the
 * COM object and forwards every call to it, and the Guid attribute names the interface it asks the
 * object for. Strings cross the boundary as BSTRs, object parameters as VARIANTs and interface
 * results as COM interface pointers. These interfaces carry no InterfaceType attribute, so they
 * are treated as dual: the order of the members fixes their vtable slots and must match the COM
 * definition.
 */
namespace DTS
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Collections;

    /// <summary>
    /// Properties, Name and Description are declared again here even though IDTSStdObject is the
    /// base. A managed ComImport interface lays out only its own members in its vtable, so removing
    /// them would shift every later slot.
    /// </summary>
    [ComImport()]
    [Guid("10020910-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(0x10c0)]
    public interface BulkInsertTask : IDTSStdObject
    {
        [DispId(7)]
        Properties Properties { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(9)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(10)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Runs the task. The package, events and log objects are marshaled as IDispatch pointers,
        /// so any object exposing IDispatch fits the signature. pTaskResult is passed by ref and
        /// marked In and Out, so the caller supplies a DTSTaskExecResult and reads back whatever
        /// the task wrote into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Execute([In, MarshalAs(UnmanagedType.IDispatch)] object pPackage, [In, MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, [In, MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, [In, Out] ref DTSTaskExecResult pTaskResult);
        /// <summary>
        /// The properties from here on use DispIds 15 through 31 in one unbroken run, written
        /// partly in hex (0x10 is 16, 0x1f is 31). Late-bound callers find members by these
        /// numbers, so changing a DispId breaks dispatch calls even when the name stays the same.
        /// </summary>
        [DispId(15)]
        string DestinationTableName { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x10)]
        int ConnectionID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In] set; }
        [DispId(0x11)]
        int BatchSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In] set; }
        /// <summary>
        /// Bool properties on a COM interface marshal as VARIANT_BOOL by default, so true crosses
        /// the boundary as -1 rather than 1.
        /// </summary>
        [DispId(0x12)]
        bool CheckConstraints { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }
        [DispId(0x13)]
        string Codepage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(20)]
        string DataFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x15)]
        DTSBulkInsert_DataFileType DataFileType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In] set; }
        [DispId(0x16)]
        string FieldTerminator { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x17)]
        string RowTerminator { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x18)]
        string FormatFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// FirstRow and LastRow are plain 32-bit ints, and no range is checked on the managed side;
        /// the value is passed straight through to the COM object.
        /// </summary>
        [DispId(0x19)]
        int FirstRow { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In] set; }
        [DispId(0x1a)]
        int LastRow { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [param: In] set; }
        [DispId(0x1b)]
        bool KeepIdentity { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In] set; }
        [DispId(0x1c)]
        bool KeepNulls { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In] set; }
        [DispId(0x1d)]
        int MaximumErrors { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In] set; }
        [DispId(30)]
        string SortedData { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x1f)]
        bool TableLock { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [param: In] set; }
    }

    /// <summary>
    /// Parent returns the owning object only as IDTSStdObject. A caller that needs a more specific
    /// interface must cast the result, which makes the runtime query the COM object for that
    /// interface.
    /// </summary>
    [ComImport()]
    [Guid("10020405-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(0x10c0)]
    public interface Column : IDTSStdObject
    {
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        Properties Properties { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(9)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(11)]
        int Ordinal { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }
        [DispId(12)]
        int Flags { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }
        [DispId(13)]
        int Size { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }
        [DispId(14)]
        int DataType { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }
        [DispId(15)]
        int Precision { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }
        [DispId(0x10)]
        int NumericScale { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In] set; }
        [DispId(0x11)]
        bool Nullable { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In] set; }
        /// <summary>
        /// ColumnID is a VARIANT in both directions. The getter can return whatever boxed type the
        /// object supplies, and the setter accepts any value the marshaler can turn into a VARIANT.
        /// </summary>
        [DispId(0x12)]
        object ColumnID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
    }

    /// <summary>
    /// DefaultMember("Item") together with DispId 0 on Item makes Item the default member, so
    /// late-bound callers can index the collection directly. Implementing IEnumerable lets foreach
    /// walk the collection.
    /// </summary>
    [ComImport()]
    [Guid("10020402-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(0x10c0)]
    [DefaultMember("Item")]
    public interface Columns : IDTSStdObject, IEnumerable
    {
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Index is marshaled as a VARIANT, so the signature accepts a number or a string. Which
        /// keys resolve, and what happens when none matches, is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        Column Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// DispId -4 is the standard new-enum dispatch id. The custom marshaler turns the
        /// enumerator the object returns into a managed IEnumerator, so foreach yields each item as
        /// an object that can be cast to Column.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Count is read-only. Together with Item it lets callers loop by index instead of using
        /// the enumerator.
        /// </summary>
        [DispId(5)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        /// <summary>
        /// Add receives the column as a COM interface pointer. A Column returned by New or Item
        /// already has this type and can be passed directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] Column Object);
        /// <summary>
        /// Remove and Insert take their position as a VARIANT, just like Item, so the signature
        /// accepts the same kinds of index.
        /// </summary>
        [DispId(0x65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(0x66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([In, MarshalAs(UnmanagedType.Struct)] object Position, [In, MarshalAs(UnmanagedType.Interface)] Column Object);
        /// <summary>
        /// New takes a name and an ordinal and returns a Column interface. The caller can then set
        /// Size, DataType, Nullable and the other properties before passing it to Add or Insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x67)]
        Column New([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int Ordinal);
        /// <summary>
        /// AddColumn takes the same name and ordinal as New but returns nothing, so the caller gets
        /// no handle to a column from this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68)]
        void AddColumn([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int Ordinal);
    }
}
