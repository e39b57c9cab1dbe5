/*
 * Declares the COM dual interface through which managed code drives a task that copies database
 * objects from a source server and database to a destination. A caller sets the connection and
 * option properties, queues objects with AddObjectForTransfer, and Execute runs the task with the
 * package, events and log objects passed in. Vtable calls bind members by their declaration order,
 * and late-bound calls bind them by DispId.
 */
namespace DTS
{
    using System;
    using System.Runtime.InteropServices;

    

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("10020913-EB1C-11cf-AE6E-00AA004A34D5")]
    public interface TransferObjectsTask2 : DTS.TransferObjectsTask
    {
        #region Methods

        #region IDTSStdObject Interface

        /// <summary>
        /// These base members are declared again here because a ComImport interface does not take
        /// its base interface's slots into its own vtable. They must stay first and in this order
        /// so that the slots after them line up with the type library.
        /// </summary>
        [DispId(7)]
        DTS.Properties Properties { get; }

        [DispId(9)]
        string Name { get; set; }

        [DispId(10)]
        string Description { get; set; }

        #endregion

        #region IDTSTask Interface

        /// <summary>
        /// pTaskResult is marshalled both in and out, so the task can overwrite the value the
        /// caller passes and the caller reads the result back.
        /// </summary>
        [DispId(100)]
        void Execute([In, MarshalAs(UnmanagedType.IDispatch)] object pPackage, [In, MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, [In, MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, [In, Out] ref DTS.DTSTaskExecResult pTaskResult);

        #endregion

        #region TransferObjectsTask2 Interface

        [DispId(101)]
        void AddObjectForTransfer([In, MarshalAs(UnmanagedType.BStr)] string ObjectName, [In, MarshalAs(UnmanagedType.BStr)] string OwnerName, [In] DTS.DTSSQLObjectType Type);

        /// <summary>
        /// Returns the entry at Index through three out parameters, and the marshaller converts the
        /// returned BSTRs to managed strings.
        /// </summary>
        [DispId(102)]
        void GetObjectForTransfer([In] int Index, [MarshalAs(UnmanagedType.BStr)] out string ObjectName, [MarshalAs(UnmanagedType.BStr)] out string OwnerName, out DTS.DTSSQLObjectType Type);

        [DispId(103)]
        void ResetObjectsList();

        [DispId(104)]
        void CancelExecution();

        #endregion

        #endregion

        #region Properties

        #region General

        [DispId(15)]
        string SourceServer { get; set; }

        [DispId(16)]
        string SourceLogin { get; set; }

        [DispId(17)]
        string SourcePassword { get; set; }

        [DispId(18)]
        bool SourceUseTrustedConnection { get; set; }

        [DispId(19)]
        string SourceDatabase { get; set; }

        [DispId(20)]
        string DestinationServer { get; set; }

        [DispId(21)]
        string DestinationLogin { get; set; }

        [DispId(22)]
        string DestinationPassword { get; set; }

        [DispId(23)]
        bool DestinationUseTrustedConnection { get; set; }

        [DispId(24)]
        string DestinationDatabase { get; set; }

        [DispId(25)]
        string ScriptFileDirectory { get; set; }

        #endregion

        #region Options

        /// <summary>
        /// The vtable slot follows declaration position, not DispId, so this property keeps its
        /// place ahead of DispId 26, and moving it would shift every later slot.
        /// </summary>
        [DispId(34)]
        bool CopyAllObjects { get; set; }

        [DispId(26)]
        bool IncludeDependencies { get; set; }

        [DispId(27)]
        bool IncludeLogins { get; set; }

        [DispId(28)]
        bool IncludeUsers { get; set; }

        [DispId(29)]
        bool DropDestinationObjectsFirst { get; set; }

        [DispId(30)]
        bool CopySchema { get; set; }

        [DispId(31)]
        DTS.DTSTransfer_CopyDataOption CopyData { get; set; }

        [DispId(32)]
        DTS.DTSTransfer_ScriptOption ScriptOption { get; set; }

        [DispId(33)]
        DTS.DTSTransfer_ScriptOptionEx ScriptOptionEx { get; set; }

        [DispId(35)]
        bool SourceTranslateChar { get; set; }

        [DispId(36)]
        bool DestTranslateChar { get; set; }

        [DispId(37)]
        bool DestUseTransaction { get; set; }

        [DispId(38)]
        bool UseCollation { get; set; }

        #endregion
      
        #endregion
    }
}
