/*
 * Declares the COM interface through which managed code drives a DTS package object: running it,
 * saving it to or loading it from a storage file, a repository or SQL Server, removing saved
 * copies, and reading version and lineage data. It extends _Package, so an object cast to this
 * type also exposes that interface's members. Each call is forwarded to the COM object through its
 * runtime-callable wrapper, every string crosses the boundary as a BSTR, and the optional
 * host-storage argument crosses as a VARIANT.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DTS
{
    /// <summary>
    /// ComImport with the GUID below ties this type to an existing COM interface identifier, so
    /// casting a COM object to _Package2 succeeds only when that object answers QueryInterface for
    /// this GUID. With no InterfaceType attribute the runtime treats the interface as dual, so
    /// early-bound calls use vtable slots in declaration order. Reordering or inserting members
    /// shifts those slots and calls the wrong native method, while DispId values only govern
    /// late-bound calls. DefaultMember names Steps as the member that late-bound callers reach by
    /// default.
    /// </summary>
    [ComImport]
    [TypeLibType(4288)]
    [DefaultMember("Steps")]
    [Guid("10020207-EB1C-11CF-AE6E-00AA004A34D5")]
    public interface _Package2 : _Package
    {
        /// <summary>
        /// Runs the package in-process; a failing HRESULT from the COM object is raised as a
        /// managed exception, since no PreserveSig is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Execute();
        /// <summary>
        /// The trailing ref object is marshaled as a VARIANT; because this is a ComImport
        /// interface, C# callers may omit it or pass it without ref, and the empty-string default
        /// is then used. bReusePasswords is true unless the caller passes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void SaveToStorageFile([In][MarshalAs(UnmanagedType.BStr)] string UNCFile, [In][Optional][MarshalAs(UnmanagedType.BStr)] string OwnerPassword, [In][Optional][MarshalAs(UnmanagedType.BStr)] string OperatorPassword, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// Only the four repository connection strings are required; Flags falls back to
        /// DTSReposFlag_Default and CategoryID may be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void SaveToRepository([In][MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In][Optional][DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CategoryID, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// PackageID is required, with VersionID and PackageName optional; unlike the save and load
        /// variants, this call takes no host-storage VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void RemoveFromRepository([In][MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In][MarshalAs(UnmanagedType.BStr)] string PackageID, [In][Optional][MarshalAs(UnmanagedType.BStr)] string VersionID, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageName, [In] DTSRepositoryStorageFlags Flags = DTSRepositoryStorageFlags.DTSReposFlag_Default);
        /// <summary>
        /// Password carries no Optional attribute, so callers must always supply it, unlike the
        /// owner and operator passwords of SaveToStorageFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void LoadFromStorageFile([In][MarshalAs(UnmanagedType.BStr)] string UNCFile, [In][MarshalAs(UnmanagedType.BStr)] string Password, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageID, [In][Optional][MarshalAs(UnmanagedType.BStr)] string VersionID, [In][Optional][MarshalAs(UnmanagedType.BStr)] string Name, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// Takes the same four required connection strings as SaveToRepository plus a required
        /// PackageID, and Flags again defaults to DTSReposFlag_Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void LoadFromRepository([In][MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In][MarshalAs(UnmanagedType.BStr)] string PackageID, [In][Optional][MarshalAs(UnmanagedType.BStr)] string VersionID, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageName, [In][Optional][DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// The result is marshaled as a COM interface pointer and handed back wrapped as
        /// SavedPackageInfos; the file path is the only input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SavedPackageInfos GetSavedPackageInfos([In][MarshalAs(UnmanagedType.BStr)] string UNCFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        void UnInitialize();
        /// <summary>
        /// Only ServerName is required. Server credentials, flags, owner and operator passwords and
        /// category may all be omitted, with Flags defaulting to DTSSQLStgFlag_Default and
        /// bReusePasswords to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        void SaveToSQLServer([In][MarshalAs(UnmanagedType.BStr)] string ServerName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In][Optional][DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageOwnerPassword, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageOperatorPassword, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageCategoryID, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// Takes a single PackagePassword rather than the owner/operator pair used when saving; the
        /// package GUID, version GUID and name are all optional strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void LoadFromSQLServer([In][MarshalAs(UnmanagedType.BStr)] string ServerName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In][Optional][DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackagePassword, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageGuid, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageVersionGuid, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageName, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        /// <summary>
        /// DispId 106 sits out of numeric order among 112 to 115. Late binding uses the number and
        /// early binding uses the position, so both must stay as declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void RemoveFromSQLServer([In][MarshalAs(UnmanagedType.BStr)] string ServerName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In][Optional][DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageGuid, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageVersionGuid, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        void SaveAs([In][MarshalAs(UnmanagedType.BStr)] string NewName);
        /// <summary>
        /// Returns its four values through out parameters instead of a return value; the comments
        /// string arrives as a BSTR and is converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        void GetDTSVersionInfo([Optional] out int VersionMajor, [Optional] out int VersionMinor, [Optional] out int VersionBuild, [Optional][MarshalAs(UnmanagedType.BStr)] out string VersionComments);
        /// <summary>
        /// Yields the lineage twice: as the returned BSTR string and as an integer through the out
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastExecutionLineage([Optional] out int LineageShort);
        /// <summary>
        /// Paired by name with EndPreparationForStepsExecutingOnMainThread; nothing in these
        /// declarations enforces calling them in that order, so any required sequence rests with
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(64)]
        [DispId(117)]
        void StartPreparationForStepsExecutingOnMainThread();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        [TypeLibFunc(64)]
        void EndPreparationForStepsExecutingOnMainThread();
        /// <summary>
        /// Takes the same arguments as SaveToSQLServer with NewName placed first. DispIds jump from
        /// 118 to 120 here, which matters only to late-bound callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void SaveToSQLServerAs([In][MarshalAs(UnmanagedType.BStr)] string NewName, [In][MarshalAs(UnmanagedType.BStr)] string ServerName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string ServerUserName, [In][Optional][MarshalAs(UnmanagedType.BStr)] string ServerPassword, [In][Optional][DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageOwnerPassword, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageOperatorPassword, [In][Optional][MarshalAs(UnmanagedType.BStr)] string PackageCategoryID, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// Takes the same arguments as SaveToStorageFile with NewName placed first; UNCFile is
        /// still required and bReusePasswords still defaults to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        void SaveToStorageFileAs([In][MarshalAs(UnmanagedType.BStr)] string NewName, [In][MarshalAs(UnmanagedType.BStr)] string UNCFile, [In][Optional][MarshalAs(UnmanagedType.BStr)] string OwnerPassword, [In][Optional][MarshalAs(UnmanagedType.BStr)] string OperatorPassword, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// Takes the same arguments as SaveToRepository with NewName placed first, including the
        /// optional CategoryID and the host-storage VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        void SaveToRepositoryAs([In][MarshalAs(UnmanagedType.BStr)] string NewName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In][MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In][Optional][DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CategoryID, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
    }
}
