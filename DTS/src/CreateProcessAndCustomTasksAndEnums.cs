/*
 * Declares the managed views of COM objects from the DTS type library: a process-launching task in
 * two interface versions, a generic custom task, a custom task's design-time UI, and enums passed
 * to or read from those objects. None of the members has a body. Each InternalCall member is
 * forwarded by the runtime's COM interop to the native object, and each ComImport interface is
 * bound to its native counterpart by its Guid. A caller gets an object typed as one of these
 * interfaces, sets properties such as the command line or timeout, then calls Execute with
 * package, events and log objects plus a result that the native side writes back. Member order in
 * each interface fixes its vtable layout, so members must not be reordered, removed or inserted in
 * the middle.
 */
#pragma warning disable 1591

namespace DTS
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// The Guid must match the native interface ID, or casting a COM object to this interface
    /// throws InvalidCastException. TypeLibType 4288 is the TypeLibTypeFlags combination
    /// FDispatchable, FNonExtensible and FDual (4096 + 128 + 64). That lets the interface be called
    /// both through its vtable and through IDispatch using the DispIds below.
    /// </summary>
    [Guid("10020909-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(4288)]
    [ComImport]
    public interface CreateProcessTask : IDTSStdObject
    {
        /// <summary>
        /// Properties, Name and Description use DispIds 7, 9 and 10 in every task interface here. A
        /// late-bound caller therefore reaches the same member whichever of these interfaces the
        /// object came through.
        /// </summary>
        [DispId(7)]
        Properties Properties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(9)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }

        [DispId(10)]
        string Description
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            set;
        }

        /// <summary>
        /// The three package arguments are marshaled as IDispatch pointers. pTaskResult is in/out,
        /// so the native task writes its outcome into the caller's variable when the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Execute([In][MarshalAs(UnmanagedType.IDispatch)] object pPackage, [In][MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, [In][MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, [In][Out] ref DTSTaskExecResult pTaskResult);

        [DispId(15)]
        string ProcessCommandLine
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            set;
        }

        [DispId(16)]
        int SuccessReturnCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            set;
        }

        [DispId(17)]
        int Timeout
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            set;
        }

        /// <summary>
        /// In COM interop methods a bool is marshaled by default as a two-byte VARIANT_BOOL. The
        /// int properties map directly to a 32-bit COM long.
        /// </summary>
        [DispId(18)]
        bool TerminateProcessAfterTimeout
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            set;
        }

        [DispId(19)]
        bool FailPackageOnTimeout
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            set;
        }
    }

    /// <summary>
    /// A ComImport interface does not inherit its base's vtable slots. CreateProcessTask2 therefore
    /// repeats every CreateProcessTask member in the same order before adding its own. Deleting or
    /// reordering a repeated member would shift GetExpandedProcessCommandLine into the wrong slot.
    /// </summary>
    [Guid("10020914-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(4288)]
    [ComImport]
    public interface CreateProcessTask2 : CreateProcessTask
    {
        [DispId(7)]
        Properties Properties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(9)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }

        [DispId(10)]
        string Description
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Execute([In][MarshalAs(UnmanagedType.IDispatch)] object pPackage, [In][MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, [In][MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, [In][Out] ref DTSTaskExecResult pTaskResult);

        [DispId(15)]
        string ProcessCommandLine
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            set;
        }

        [DispId(16)]
        int SuccessReturnCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            set;
        }

        [DispId(17)]
        int Timeout
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            set;
        }

        [DispId(18)]
        bool TerminateProcessAfterTimeout
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            set;
        }

        [DispId(19)]
        bool FailPackageOnTimeout
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            set;
        }

        /// <summary>
        /// This is the only member CreateProcessTask2 adds, and it sits after all repeated members
        /// so it takes the next slot. The BSTR it returns is converted by the marshaler to a
        /// managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(110)]
        string GetExpandedProcessCommandLine();
    }

    /// <summary>
    /// CustomTask declares Properties, Name, Description and Execute with the same DispIds and
    /// signatures as the process task. Late-bound calls by DispId written for those members
    /// therefore reach either kind of task.
    /// </summary>
    [Guid("10020904-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(4288)]
    [ComImport]
    public interface CustomTask : IDTSStdObject
    {
        [DispId(7)]
        Properties Properties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(9)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }

        [DispId(10)]
        string Description
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Execute([In][MarshalAs(UnmanagedType.IDispatch)] object pPackage, [In][MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, [In][MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, [In][Out] ref DTSTaskExecResult pTaskResult);
    }

    /// <summary>
    /// Initialize receives the Task object. The other methods take a parent window handle passed as
    /// a 32-bit int.
    /// </summary>
    [Guid("10022005-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(4288)]
    [ComImport]
    public interface CustomTaskUI : IDTSStdObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void Initialize([In][MarshalAs(UnmanagedType.Interface)] Task pTask);
        /// <summary>
        /// All four arguments are in/out references that the implementation fills with tooltip
        /// text, description, version and flags. The two BSTR references are converted back to
        /// managed strings after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void GetUIInfo([In][Out][MarshalAs(UnmanagedType.BStr)] ref string pbstrToolTip, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string pbstrDescription, [In][Out] ref int plVersion, [In][Out] ref DTSCustomTaskUIFlags pFlags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void New([In] int hwndParent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void Edit([In] int hwndParent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void Delete([In] int hwndParent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void Help([In] int hwndParent);
        /// <summary>
        /// x and y are passed in, and plTipWindow is written back by the implementation.
        /// DTSCustomTaskUIFlags_DoesCustomToolTip is the pFlags value from GetUIInfo that names
        /// this capability.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void CreateCustomToolTip([In] int hwndParent, [In] int x, [In] int y, [In][Out] ref int plTipWindow);
    }

    /// <summary>
    /// Members take the implicit values 0 to 3 in declaration order. Inserting or reordering a
    /// member would change the numbers exchanged with the native side.
    /// </summary>
    public enum DTSBulkInsert_DataFileType
    {
        DTSBulkInsert_DataFileType_Char,
        DTSBulkInsert_DataFileType_Native,
        DTSBulkInsert_DataFileType_WideChar,
        DTSBulkInsert_DataFileType_WideNative
    }

    /// <summary>
    /// Default is 0 here and in DTSDesignerSettings, so a zero-initialized field of either enum
    /// already holds the default member.
    /// </summary>
    public enum DTSCustomTaskUIFlags
    {
        DTSCustomTaskUIFlags_Default = 0,
        DTSCustomTaskUIFlags_DoesCustomToolTip = 1
    }

    public enum DTSDesignerSettings
    {
        DTSDesigner_Default = 0,
        DTSDesigner_ShowMultiPhaseTransforms = 1
    }

    /// <summary>
    /// Each value is a separate bit, and values can be OR-ed together. For example, ErrorFile,
    /// SourceRowFile and Unicode give 2 + 4 + 1024 = 1030. The enum has no Flags attribute, so
    /// ToString on such a combination prints the number rather than member names.
    /// </summary>
    public enum DTSExceptionFileOptions
    {
        DTSExcepFile_SingleFile70 = 1,
        DTSExcepFile_ErrorFile = 2,
        DTSExcepFile_SourceRowFile = 4,
        DTSExcepFile_DestRowFile = 8,
        DTSExcepFile_Ansi = 256,
        DTSExcepFile_OEM = 512,
        DTSExcepFile_Unicode = 1024,
        DTSExcepFile_Overwrite = 4096,
        DTSExcepFile_AbortOnRowLogFailure = 8192
    }

    /// <summary>
    /// Each non-zero option is a single bit, so KeepNulls with TableLock gives 1 + 4 = 5.
    /// </summary>
    public enum DTSFastLoadOptions
    {
        DTSFastLoad_NoOptions = 0,
        DTSFastLoad_KeepNulls = 1,
        DTSFastLoad_CheckConstraints = 2,
        DTSFastLoad_TableLock = 4,
        /// <summary>
        /// Default has the same value 2 as CheckConstraints, so the two compare equal. Enum.GetName
        /// or ToString for 2 may return either name.
        /// </summary>
        DTSFastLoad_Default = 2
    }

    /// <summary>
    /// Values are implicit: Default 0, Always 1, Never 2.
    /// </summary>
    public enum DTSForceMode
    {
        DTSForceMode_Default,
        DTSForceMode_Always,
        DTSForceMode_Never
    }

    /// <summary>
    /// Each level is 16 times the one before, from 16 up to 1048576.
    /// </summary>
    public enum DTSIsolationLevel
    {
        DTSIsoLevel_Chaos = 16,
        DTSIsoLevel_ReadUncommitted = 256,
        /// <summary>
        /// Several names alias one value: ReadUncommitted and Browse are 256, CursorStability and
        /// ReadCommitted are 4096, and Serializable and Isolated are 1048576. A switch cannot list
        /// two aliases as case labels, because C# rejects duplicate case values.
        /// </summary>
        DTSIsoLevel_Browse = 256,
        DTSIsoLevel_CursorStability = 4096,
        DTSIsoLevel_ReadCommitted = 4096,
        DTSIsoLevel_RepeatableRead = 65536,
        DTSIsoLevel_Serializable = 1048576,
        DTSIsoLevel_Isolated = 1048576
    }

    /// <summary>
    /// WriteToReposRequired is 3, the sum of AddLineageVariables and WriteToReposIfAvailable. A bit
    /// test for 1 or for 2 is therefore also true for 3, so use equality to tell the three non-zero
    /// values apart.
    /// </summary>
    public enum DTSLineageOptions
    {
        DTSLineage_None = 0,
        DTSLineage_AddLineageVariables = 1,
        DTSLineage_WriteToReposIfAvailable = 2,
        DTSLineage_WriteToReposRequired = 3
    }
}
#pragma warning restore 1591
