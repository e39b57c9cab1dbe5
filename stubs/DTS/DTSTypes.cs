// Stand-in declarations: the DTS types that the DTS project's interop files and SQLObjSyncProcess
// name but nobody declares. The DTS library cannot be had here, so these are plain interfaces and
// enums with only the members and values the code uses, compiled into the DTS assembly.

#pragma warning disable 1591

namespace DTS
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Common base of the DTS objects; it stays memberless because PackageEventsSink implements it
    /// with no members.
    /// </summary>
    public interface IDTSStdObject
    {
    }

    /// <summary>
    /// The coclass interfaces add nothing to the members their classes already implement.
    /// </summary>
    public interface Package
    {
    }

    public interface Package2
    {
    }

    /// <summary>
    /// Neither package class implements an event, so this stays empty.
    /// </summary>
    public interface PackageEvents_Event
    {
    }

    /// <summary>
    /// Package events, received by a sink advised on the package's connection point. The Guid is
    /// the connection point identifier that SQLObjSyncProcess looks up.
    /// </summary>
    [Guid("10020605-EB1C-11CF-AE6E-00AA004A34D5")]
    public interface PackageEvents
    {
        void OnError(string EventSource, int ErrorCode, string Source, string Description,
            string HelpFile, int HelpContext, string IDOfInterfaceWithError, ref bool bCancel);
        void OnStart(string strStepName);
        void OnProgress(string EventSource, string ProgressDescription, int nPercentage,
            int nCountLow, int nCountHigh);
        void OnFinish(string EventSource);
        void OnQueryCancel(string str, ref bool bCancel);
    }

    public interface Step
    {
    }

    /// <summary>
    /// A step of a package; TaskName binds it to the task of that name.
    /// </summary>
    public interface Step2 : Step
    {
        string Name { get; set; }
        bool ExecuteInMainThread { get; set; }
        string TaskName { get; set; }
    }

    public interface DataDrivenQueryTask
    {
    }

    public interface Lookups
    {
    }

    public interface OleDBProperties
    {
    }

    public interface OleDBProperty
    {
    }

    public interface PackageSQLServer
    {
    }

    public interface PackageRepository
    {
    }

    public interface PropertiesProvider
    {
    }

    public enum DTSSQLServerStorageFlags
    {
        DTSSQLStgFlag_Default = 0
    }

    public enum DTSRepositoryStorageFlags
    {
        DTSReposFlag_Default = 0
    }

    /// <summary>
    /// The kinds of object a transfer task copies.
    /// </summary>
    public enum DTSSQLObjectType
    {
        DTSSQLObj_View = 4,
        DTSSQLObj_UserTable = 8,
        DTSSQLObj_StoredProcedure = 16,
        DTSSQLObj_UserDefinedFunction = 4096
    }

    /// <summary>
    /// None copies the structure only; Replace replaces the destination rows with the source rows.
    /// </summary>
    public enum DTSTransfer_CopyDataOption
    {
        DTSTransfer_CopyDataOption_None = 0,
        DTSTransfer_CopyDataOption_Replace
    }

    public enum DTSTransfer_ScriptOption
    {
    }

    public enum DTSTransfer_ScriptOptionEx
    {
    }

    public enum DTSTaskExecResult
    {
    }

    public enum DTSStepExecStatus
    {
    }

    public enum DTSStepExecResult
    {
    }
}
