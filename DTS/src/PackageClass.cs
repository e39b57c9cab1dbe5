/*
 * Exposes a native COM package class to managed code, so a caller can create a package and then
 * execute it or save, load and remove it in structured storage files, a repository or SQL Server.
 * Every member is an extern method with InternalCall and the Runtime code type, so the CLR
 * supplies each body and forwards the call to the native object through its runtime-callable
 * wrapper, and no managed state lives here. Most operations appear twice: once as a public virtual
 * method with a DispId, used by callers holding the class type, and once as an explicit _Package2
 * implementation, used by callers holding that interface. Strings cross as BSTRs, host storage
 * travels as a VARIANT by reference, and a failing HRESULT from the native side is thrown as an
 * exception.
 */
namespace DTS
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// Because of ComImport and Guid, `new PackageClass()` activates the native class registered
    /// under that CLSID instead of running a managed constructor. ClassInterface with value 0
    /// (None) stops the runtime from generating a class interface, so the native side sees only the
    /// listed interfaces. DefaultMember makes Steps the member reached by default-member access.
    /// ComSourceInterfaces names PackageEvents as the outgoing event interface, in the
    /// double-null-terminated form the attribute expects, and PackageEvents_Event is where managed
    /// handlers attach.
    /// </summary>
    [TypeLibType(2), DefaultMember("Steps"), ComImport, Guid("10020200-EB1C-11CF-AE6E-00AA004A34D5"), ClassInterface((short) 0), ComSourceInterfaces("DTS.PackageEvents\0\0")]
    public class PackageClass : _Package, Package, PackageEvents_Event, _Package2
    {
        /// <summary>
        /// Late-bound IDispatch callers find this method by its DispId (100, which is 0x64), not by
        /// its name or its place in the source. Each DispId must therefore match the native type
        /// library, and changing one breaks those callers. Execute takes no arguments and returns
        /// nothing, so any failure reaches the caller only as an exception.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Execute();
        /// <summary>
        /// UNCFile is the only required string; the two passwords are optional BSTRs.
        /// pVarPersistStgOfHost is marshaled as a VARIANT and passed by ref, so the native side can
        /// write back into the caller's variable. bReusePasswords (default true) comes after that
        /// ref parameter, so a C# caller who wants false usually passes it as a named argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)]
        public virtual extern void SaveToStorageFile([In, MarshalAs(UnmanagedType.BStr)] string UNCFile, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OwnerPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OperatorPassword, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// Takes the four repository connection strings, then Flags (default DTSReposFlag_Default),
        /// an optional CategoryID and the host storage VARIANT. Unlike the file and SQL Server
        /// saves, it has no password-reuse switch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)]
        public virtual extern void SaveToRepository([In, MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In, Optional, DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string CategoryID, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// Identifies the entry by a required PackageID plus an optional VersionID and PackageName.
        /// It has no host storage argument, so nothing is written back. Flags uses a C# default
        /// only because it is the last parameter, and it produces the same optional metadata as
        /// DefaultParameterValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)]
        public virtual extern void RemoveFromRepository([In, MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In, MarshalAs(UnmanagedType.BStr)] string PackageID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string VersionID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageName, [In] DTSRepositoryStorageFlags Flags = DTSRepositoryStorageFlags.DTSReposFlag_Default);
        /// <summary>
        /// Unlike SaveToStorageFile, where both passwords are optional, Password is required here.
        /// PackageID, VersionID and Name are optional, and the host storage VARIANT is again ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)]
        public virtual extern void LoadFromStorageFile([In, MarshalAs(UnmanagedType.BStr)] string UNCFile, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string VersionID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// Uses the same identifying arguments as RemoveFromRepository. Because Flags is followed
        /// by the host storage VARIANT, its default is given by DefaultParameterValue instead of a
        /// trailing C# default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)]
        public virtual extern void LoadFromRepository([In, MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In, MarshalAs(UnmanagedType.BStr)] string PackageID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string VersionID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageName, [In, Optional, DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// The return value is marshaled as an interface, so the native pointer comes back wrapped
        /// in a runtime-callable wrapper typed as SavedPackageInfos. The native object it wraps
        /// stays referenced until that wrapper is released or collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6e)]
        public virtual extern SavedPackageInfos GetSavedPackageInfos([In, MarshalAs(UnmanagedType.BStr)] string UNCFile);
        /// <summary>
        /// Only forwards the call to the native object. The managed wrapper for this instance stays
        /// alive until it is released or collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6f)]
        public virtual extern void UnInitialize();
        /// <summary>
        /// ServerName is the only required argument. The login pair, Flags, the owner and operator
        /// passwords, the category and the host storage VARIANT are all optional, and
        /// bReusePasswords defaults to true as in SaveToStorageFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x70)]
        public virtual extern void SaveToSQLServer([In, MarshalAs(UnmanagedType.BStr)] string ServerName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In, Optional, DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageOwnerPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageOperatorPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageCategoryID, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// Takes a single PackagePassword, whereas the save takes separate owner and operator
        /// passwords. PackageGuid, PackageVersionGuid and PackageName are optional identifiers for
        /// the package to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x71)]
        public virtual extern void LoadFromSQLServer([In, MarshalAs(UnmanagedType.BStr)] string ServerName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In, Optional, DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackagePassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageGuid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageVersionGuid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageName, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// Its DispId, 0x6a, sits between LoadFromRepository (0x69) and GetSavedPackageInfos
        /// (0x6e), not beside the other SQL Server members (0x70, 0x71). Dispatch goes by number,
        /// so the source order has no effect. There is no host storage parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)]
        public virtual extern void RemoveFromSQLServer([In, MarshalAs(UnmanagedType.BStr)] string ServerName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In, Optional, DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageGuid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageVersionGuid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageName);
        /// <summary>
        /// Takes only the new name and no storage target. The *As methods at the end of the class
        /// combine a new name with a file, server or repository target.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x72)]
        public virtual extern void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string NewName);
        /// <summary>
        /// All four outputs are marked Optional for COM callers, but C# still requires an out
        /// variable or discard for each one. The values are filled in by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x73)]
        public virtual extern void GetDTSVersionInfo([Optional, Out] out int VersionMajor, [Optional, Out] out int VersionMinor, [Optional, Out] out int VersionBuild, [Optional, Out, MarshalAs(UnmanagedType.BStr)] out string VersionComments);
        /// <summary>
        /// The native BSTR result is converted to a managed string, and LineageShort returns a
        /// separate integer through an out parameter. Its DispId is written in decimal (116 is
        /// 0x74), which continues the hex sequence 0x73, 0x75.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(116)]
        public virtual extern string GetLastExecutionLineage([Optional, Out] out int LineageShort);
        /// <summary>
        /// TypeLibFunc 0x40 is the hidden flag, so type library browsers do not list this method.
        /// It can still be called by name through the class or by DispId 0x75.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x40), DispId(0x75)]
        public virtual extern void StartPreparationForStepsExecutingOnMainThread();
        /// <summary>
        /// This is also hidden. Its DispId is 0x76, next to the Start counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x40), DispId(0x76)]
        public virtual extern void EndPreparationForStepsExecutingOnMainThread();
        /// <summary>
        /// This explicit implementation is reached only through a _Package2 reference. It carries
        /// no DispId because the interface declaration supplies the dispatch information. The
        /// runtime routes the call to the same native object as the public Execute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.Execute();
        /// <summary>
        /// C# takes optional defaults from the declaration a call binds to. Through a _Package2
        /// reference that is the interface member, so the defaults repeated here serve only as
        /// metadata on the implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.SaveToStorageFile([In, MarshalAs(UnmanagedType.BStr)] string UNCFile, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OwnerPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OperatorPassword, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.SaveToRepository([In, MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In, Optional, DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string CategoryID, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.RemoveFromRepository([In, MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In, MarshalAs(UnmanagedType.BStr)] string PackageID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string VersionID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageName, [In] DTSRepositoryStorageFlags Flags = DTSRepositoryStorageFlags.DTSReposFlag_Default);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.LoadFromStorageFile([In, MarshalAs(UnmanagedType.BStr)] string UNCFile, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string VersionID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.LoadFromRepository([In, MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In, MarshalAs(UnmanagedType.BStr)] string PackageID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string VersionID, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageName, [In, Optional, DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// The interface-typed return is wrapped exactly as in the public GetSavedPackageInfos,
        /// yielding a SavedPackageInfos wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern SavedPackageInfos _Package2.GetSavedPackageInfos([In, MarshalAs(UnmanagedType.BStr)] string UNCFile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.UnInitialize();
        /// <summary>
        /// This has the same parameter list and defaults as the public SaveToSQLServer, including
        /// bReusePasswords after the ref VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.SaveToSQLServer([In, MarshalAs(UnmanagedType.BStr)] string ServerName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In, Optional, DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageOwnerPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageOperatorPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageCategoryID, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.LoadFromSQLServer([In, MarshalAs(UnmanagedType.BStr)] string ServerName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In, Optional, DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackagePassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageGuid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageVersionGuid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageName, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.RemoveFromSQLServer([In, MarshalAs(UnmanagedType.BStr)] string ServerName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In, Optional, DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageGuid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageVersionGuid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.SaveAs([In, MarshalAs(UnmanagedType.BStr)] string NewName);
        /// <summary>
        /// Through _Package2 this still needs out variables for all four values, just as the public
        /// version does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void _Package2.GetDTSVersionInfo([Optional, Out] out int VersionMajor, [Optional, Out] out int VersionMinor, [Optional, Out] out int VersionBuild, [Optional, Out, MarshalAs(UnmanagedType.BStr)] out string VersionComments);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern string _Package2.GetLastExecutionLineage([Optional, Out] out int LineageShort);
        /// <summary>
        /// Here TypeLibFunc 0x40 again marks the explicit Start member as hidden, matching the
        /// public declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x40)]
        extern void _Package2.StartPreparationForStepsExecutingOnMainThread();
        /// <summary>
        /// This matches the public EndPreparationForStepsExecutingOnMainThread and is hidden in the
        /// same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x40)]
        extern void _Package2.EndPreparationForStepsExecutingOnMainThread();
        /// <summary>
        /// Prepends a required NewName to the full SaveToSQLServer argument list, keeping the same
        /// optional arguments and the trailing bReusePasswords default of true. It is public
        /// virtual without a DispId attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveToSQLServerAs([In, MarshalAs(UnmanagedType.BStr)] string NewName, [In, MarshalAs(UnmanagedType.BStr)] string ServerName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In, Optional, DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageOwnerPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageOperatorPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PackageCategoryID, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// Prepends NewName to the SaveToStorageFile argument list. UNCFile stays required, and the
        /// host storage VARIANT and bReusePasswords keep the same defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveToStorageFileAs([In, MarshalAs(UnmanagedType.BStr)] string NewName, [In, MarshalAs(UnmanagedType.BStr)] string UNCFile, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OwnerPassword, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OperatorPassword, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// Prepends NewName to the SaveToRepository argument list, including Flags, CategoryID and
        /// the ref host storage VARIANT. Like SaveToRepository, it has no password-reuse argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveToRepositoryAs([In, MarshalAs(UnmanagedType.BStr)] string NewName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In, MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In, Optional, DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [In, Optional, MarshalAs(UnmanagedType.BStr)] string CategoryID, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
    }
}
