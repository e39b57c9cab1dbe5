/*
 * Declares a COM interface for an unmanaged task object, so managed code can read and set its
 * source, destination, error-file, batching and row-range settings and call Execute. Because the
 * interface is ComImport with a fixed Guid, the runtime binds it to the unmanaged implementation
 * rather than to any managed class. Each accessor is an InternalCall stub that the runtime
 * forwards through COM. Each member also carries a DispId for late-bound IDispatch calls.
 */
namespace DTS {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and ComImport pair name the COM interface the runtime asks the unmanaged object
    /// for. If the Guid changes, that QueryInterface fails, and casting the object to this
    /// interface throws InvalidCastException.
    /// </summary>
    [TypeLibType(4288)]
    [Guid("10020908-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport]
    public interface DataPumpTask : IDTSStdObject {
        [DispId(7)]
        Properties Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(9)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(10)]
        string Description {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// The three object arguments are marshalled as IDispatch, so each must be a COM-visible
        /// object that can supply an IDispatch pointer. pTaskResult is [In, Out] by ref, so the
        /// caller's starting value goes in and the value the implementation writes is seen by the
        /// caller after return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Execute([In, MarshalAs(UnmanagedType.IDispatch)] object pPackage, [In, MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, [In, MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, [In, Out] ref DTSTaskExecResult pTaskResult);
        /// <summary>
        /// Plain int with no MarshalAs, passed as a 32-bit value in both directions.
        /// </summary>
        [DispId(0x10)]
        int SourceConnectionID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x10)]
            [param: In]
            set;
        }
        [DispId(0x11)]
        string SourceObjectName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x11)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x12)]
        string SourceSQLStatement {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x12)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x13)]
        int DestinationConnectionID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x13)]
            [param: In]
            set;
        }
        /// <summary>
        /// The DispId here is decimal 20, which is 0x14, so it fits the run from 0x13 to 0x15 even
        /// though it is written differently.
        /// </summary>
        [DispId(20)]
        string DestinationObjectName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x15)]
        string DestinationSQLStatement {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x15)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x16)]
        int ProgressRowCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x16)]
            [param: In]
            set;
        }
        /// <summary>
        /// Another 32-bit int with default marshalling; the interface sets no range on it, so any
        /// limits come from the unmanaged side.
        /// </summary>
        [DispId(0x17)]
        int MaximumErrorCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x17)]
            [param: In]
            set;
        }
        /// <summary>
        /// A BSTR property like Name; it pairs with the two delimiter strings at DispIds 0x20 and
        /// 0x21 below.
        /// </summary>
        [DispId(0x18)]
        string ExceptionFileName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x18)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x19)]
        int FetchBufferSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x19)]
            [param: In]
            set;
        }
        /// <summary>
        /// SourceCommandProperties and DestinationCommandProperties share the OleDBProperties type
        /// but have separate DispIds, 0x1a and 0x1b. Both are get-only interface pointers.
        /// </summary>
        [DispId(0x1a)]
        OleDBProperties SourceCommandProperties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x1a)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x1b)]
        OleDBProperties DestinationCommandProperties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x1b)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Get-only, like Lookups and DestinationColumnDefinitions: the collection object is
        /// returned, but this interface offers no way to assign a different one.
        /// </summary>
        [DispId(0x1c)]
        Transformations Transformations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x1c)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// A bool without MarshalAs in a COM interface is marshalled as VARIANT_BOOL by default:
        /// true goes across as -1 and false as 0.
        /// </summary>
        [DispId(0x1d)]
        bool UseFastLoad {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x1d)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x1d)]
            [param: In]
            set;
        }
        /// <summary>
        /// Decimal 30 is 0x1e, which keeps the DispIds contiguous between 0x1d and 0x1f.
        /// </summary>
        [DispId(30)]
        int InsertCommitSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In]
            set;
        }
        [DispId(0x1f)]
        Columns DestinationColumnDefinitions {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x1f)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x20)]
        string ExceptionFileColumnDelimiter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x20)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x21)]
        string ExceptionFileRowDelimiter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x21)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x22)]
        Lookups Lookups {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Marshalled like UseFastLoad; the two flags are declared separately and no dependency
        /// between them is stated here.
        /// </summary>
        [DispId(0x23)]
        bool AllowIdentityInserts {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x23)]
            [param: In]
            set;
        }
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so the runtime type of the
        /// value chooses the variant type. For example, an int is sent as VT_I4 and a long as
        /// VT_I8.
        /// </summary>
        [DispId(0x24)]
        object FirstRow {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x24)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x24)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Marshalled as a VARIANT exactly like FirstRow, so the same runtime-type rule applies
        /// when it is set.
        /// </summary>
        [DispId(0x25)]
        object LastRow {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x25)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x25)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// The last DispId, 0x26. The property is passed with default marshalling and has both a
        /// getter and a setter, like the other scalar settings.
        /// </summary>
        [DispId(0x26)]
        DTSFastLoadOptions FastLoadOptions {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x26)]
            [param: In]
            set;
        }
    }
}
