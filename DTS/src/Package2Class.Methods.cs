/*
 * Exposes a native COM package object to managed code. Every method is an extern declaration with
 * no managed body, so each call goes through the runtime's COM interop layer to the coclass named
 * by the class Guid. The MarshalAs attributes turn strings into BSTRs, object arguments into
 * VARIANTs and returned objects into interface wrappers. Members come in two sets: public virtual
 * methods tagged with dispatch IDs, and explicit _Package implementations that are reached only
 * through a _Package reference. The persistence methods group by destination (storage file,
 * repository, SQL server), and each group has save, save-as, load or remove forms with closely
 * matching parameter lists.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.Versioning;

#pragma warning disable 1591

namespace DTS
{
    [ComImport, Guid("10020202-EB1C-11CF-AE6E-00AA004A34D5"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), System.Reflection.DefaultMember("Steps"), ComSourceInterfaces("DTS.PackageEvents\0\0")]
    public partial class Package2Class : _Package2, DTS.Package2, DTS.PackageEvents_Event, DTS._Package
    {
        /// <summary>
        /// The BSTR returned by the native call is copied into a managed string by the marshaler.
        /// The second result comes back only through the LineageShort out parameter, so callers get
        /// two values from one call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(116)]
        public virtual extern string GetLastExecutionLineage([Optional] out int LineageShort);
        /// <summary>
        /// The method takes no arguments and returns nothing. Because of COM interop, a failing
        /// HRESULT from the native object surfaces as a managed exception rather than a return
        /// code.
        /// </summary>
        [DispId(100)]
        public virtual extern void Execute();
        /// <summary>
        /// The TypeLibFunc flag value is copied from the interface's type-library metadata and does
        /// not change how managed callers invoke the method. The same flag appears on the matching
        /// EndPreparation declaration and on both explicit _Package forms.
        /// </summary>
        [TypeLibFunc(64)]
        [DispId(117)]
        public virtual extern void StartPreparationForStepsExecutingOnMainThread();
        /// <summary>
        /// The parameter list is the same as SaveToSQLServer's, with NewName added at the front.
        /// Omitted optional strings are sent as null BSTRs. The Flags argument falls back to
        /// DTSSQLStgFlag_Default. bReusePasswords is a plain C# default of true, so callers that
        /// leave it out get true.
        /// </summary>
        [DispId(120)]
        public virtual extern void SaveToSQLServerAs([MarshalAs(UnmanagedType.BStr), In] string NewName, [MarshalAs(UnmanagedType.BStr), In] string ServerName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerUserName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerPassword, [DefaultParameterValue(DTS.DTSSQLServerStorageFlags.DTSSQLStgFlag_Default), In, Optional] DTSSQLServerStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageOwnerPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageOperatorPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageCategoryID, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// The parameter list is the same as SaveToStorageFile's with NewName added first.
        /// pVarPersistStgOfHost is marshaled as a VARIANT, because UnmanagedType.Struct on an
        /// object means VARIANT. Its DefaultParameterValue is what the metadata records for callers
        /// that omit it.
        /// </summary>
        [DispId(121)]
        public virtual extern void SaveToStorageFileAs([MarshalAs(UnmanagedType.BStr), In] string NewName, [MarshalAs(UnmanagedType.BStr), In] string UNCFile, [MarshalAs(UnmanagedType.BStr), In, Optional] string OwnerPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string OperatorPassword, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// The parameter list is the same as SaveToRepository's with NewName added first. None of
        /// the three As variants has an explicit _Package form. A caller holding only a _Package
        /// reference therefore cannot reach this method, SaveToSQLServerAs or SaveToStorageFileAs.
        /// </summary>
        [DispId(122)]
        public virtual extern void SaveToRepositoryAs([MarshalAs(UnmanagedType.BStr), In] string NewName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryServerName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryDatabaseName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserPassword, [DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default), In, Optional] DTSRepositoryStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string CategoryID, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        /// <summary>
        /// NewName is the only argument. It crosses as a BSTR, and no storage destination is
        /// passed.
        /// </summary>
        [DispId(114)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr), In] string NewName);
        /// <summary>
        /// Only UNCFile is required. The two password strings are optional and sent as null BSTRs
        /// when omitted. The ref object is passed by reference as a VARIANT, so the native side can
        /// write back into the caller's variable.
        /// </summary>
        [DispId(101)]
        public virtual extern void SaveToStorageFile([MarshalAs(UnmanagedType.BStr), In] string UNCFile, [MarshalAs(UnmanagedType.BStr), In, Optional] string OwnerPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string OperatorPassword, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// All four repository connection strings are required. Flags, CategoryID and the host
        /// storage variant are optional. Here Flags comes before the storage variant, which differs
        /// from the order in RemoveFromRepository.
        /// </summary>
        [DispId(102)]
        public virtual extern void SaveToRepository([MarshalAs(UnmanagedType.BStr), In] string RepositoryServerName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryDatabaseName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserPassword, [DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default), In, Optional] DTSRepositoryStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string CategoryID, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        /// <summary>
        /// This takes the same arguments as SaveToSQLServerAs without NewName. Only ServerName is
        /// required. Credentials, owner and operator passwords, and category are all optional
        /// BSTRs.
        /// </summary>
        [DispId(112)]
        public virtual extern void SaveToSQLServer([MarshalAs(UnmanagedType.BStr), In] string ServerName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerUserName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerPassword, [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default), In, Optional] DTSSQLServerStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageOwnerPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageOperatorPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageCategoryID, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        /// <summary>
        /// The attributes here list DispId before TypeLibFunc, while StartPreparation lists them
        /// the other way round. Attribute order has no effect on the binding.
        /// </summary>
        [DispId(118)]
        [TypeLibFunc(64)]
        public virtual extern void EndPreparationForStepsExecutingOnMainThread();
        /// <summary>
        /// Every result comes back through out parameters, not a return value. VersionComments
        /// arrives as a BSTR that the marshaler copies into a managed string and then frees.
        /// </summary>
        [DispId(115)]
        public virtual extern void GetDTSVersionInfo([Optional] out int VersionMajor, [Optional] out int VersionMinor, [Optional] out int VersionBuild, [MarshalAs(UnmanagedType.BStr), Optional] out string VersionComments);
        /// <summary>
        /// PackageID is required in addition to the four connection strings, while VersionID and
        /// PackageName are optional. Flags is last and uses a C# default, which the compiler emits
        /// as Optional plus DefaultParameterValue. There is no host storage variant.
        /// </summary>
        [DispId(103)]
        public virtual extern void RemoveFromRepository([MarshalAs(UnmanagedType.BStr), In] string RepositoryServerName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryDatabaseName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserPassword, [MarshalAs(UnmanagedType.BStr), In] string PackageID, [MarshalAs(UnmanagedType.BStr), In, Optional] string VersionID, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageName, [In] DTSRepositoryStorageFlags Flags = DTSRepositoryStorageFlags.DTSReposFlag_Default);
        /// <summary>
        /// Unlike the save methods, Password is required here. PackageID, VersionID and Name are
        /// optional strings that are forwarded unchanged to the native loader.
        /// </summary>
        [DispId(104)]
        public virtual extern void LoadFromStorageFile([MarshalAs(UnmanagedType.BStr), In] string UNCFile, [MarshalAs(UnmanagedType.BStr), In] string Password, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageID, [MarshalAs(UnmanagedType.BStr), In, Optional] string VersionID, [MarshalAs(UnmanagedType.BStr), In, Optional] string Name, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        /// <summary>
        /// Flags and the host storage variant follow the same pattern as SaveToRepository. The
        /// identifying arguments match RemoveFromRepository, with PackageID required and VersionID
        /// and PackageName optional.
        /// </summary>
        [DispId(105)]
        public virtual extern void LoadFromRepository([MarshalAs(UnmanagedType.BStr), In] string RepositoryServerName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryDatabaseName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserPassword, [MarshalAs(UnmanagedType.BStr), In] string PackageID, [MarshalAs(UnmanagedType.BStr), In, Optional] string VersionID, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageName, [DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default), In, Optional] DTSRepositoryStorageFlags Flags, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        /// <summary>
        /// The native call returns an interface pointer, which the marshaler wraps as a
        /// SavedPackageInfos object. The only input is the file path, passed as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(110)]
        public virtual extern SavedPackageInfos GetSavedPackageInfos([MarshalAs(UnmanagedType.BStr), In] string UNCFile);
        /// <summary>
        /// Releases the native package's internal state; further calls on this object after
        /// UnInitialize are not covered by these declarations.
        /// </summary>
        [DispId(111)]
        public virtual extern void UnInitialize();
        /// <summary>
        /// Apart from ServerName, every selector is optional: password, package GUID, version GUID
        /// and name. Any combination, including none, is passed to the native call as given.
        /// </summary>
        [DispId(113)]
        public virtual extern void LoadFromSQLServer([MarshalAs(UnmanagedType.BStr), In] string ServerName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerUserName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerPassword, [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default), In, Optional] DTSSQLServerStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackagePassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageGuid, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageVersionGuid, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageName, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        /// <summary>
        /// The arguments match LoadFromSQLServer's without PackagePassword and without the host
        /// storage variant. The selectors are forwarded as null BSTRs when omitted.
        /// </summary>
        [DispId(106)]
        public virtual extern void RemoveFromSQLServer([MarshalAs(UnmanagedType.BStr), In] string ServerName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerUserName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerPassword, [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default), In, Optional] DTSSQLServerStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageGuid, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageVersionGuid, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageName);
        /// <summary>
        /// The explicit _Package implementations below are extern too. Calls made through a
        /// _Package reference bind to these declarations, not to the public virtual methods, so
        /// managed overrides of the public methods do not affect them.
        /// </summary>
        extern void _Package.Execute();
        /// <summary>
        /// The return value and LineageShort are marshaled the same way as in the public
        /// GetLastExecutionLineage.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string _Package.GetLastExecutionLineage([Optional] out int LineageShort);
        extern void _Package.SaveAs([MarshalAs(UnmanagedType.BStr), In] string NewName);
        /// <summary>
        /// The out parameters repeat the public declaration, so the version values are returned the
        /// same way through this interface.
        /// </summary>
        extern void _Package.GetDTSVersionInfo([Optional] out int VersionMajor, [Optional] out int VersionMinor, [Optional] out int VersionBuild, [MarshalAs(UnmanagedType.BStr), Optional] out string VersionComments);
        extern void _Package.SaveToStorageFile([MarshalAs(UnmanagedType.BStr), In] string UNCFile, [MarshalAs(UnmanagedType.BStr), In, Optional] string OwnerPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string OperatorPassword, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        extern void _Package.SaveToRepository([MarshalAs(UnmanagedType.BStr), In] string RepositoryServerName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryDatabaseName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserPassword, [DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default), In, Optional] DTSRepositoryStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string CategoryID, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        /// <summary>
        /// As in the public form, Flags uses a C# default and sits last. Callers of either form can
        /// omit it.
        /// </summary>
        extern void _Package.RemoveFromRepository([MarshalAs(UnmanagedType.BStr), In] string RepositoryServerName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryDatabaseName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserPassword, [MarshalAs(UnmanagedType.BStr), In] string PackageID, [MarshalAs(UnmanagedType.BStr), In, Optional] string VersionID, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageName, [In] DTSRepositoryStorageFlags Flags = DTSRepositoryStorageFlags.DTSReposFlag_Default);
        extern void _Package.LoadFromStorageFile([MarshalAs(UnmanagedType.BStr), In] string UNCFile, [MarshalAs(UnmanagedType.BStr), In] string Password, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageID, [MarshalAs(UnmanagedType.BStr), In, Optional] string VersionID, [MarshalAs(UnmanagedType.BStr), In, Optional] string Name, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        extern void _Package.LoadFromRepository([MarshalAs(UnmanagedType.BStr), In] string RepositoryServerName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryDatabaseName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserName, [MarshalAs(UnmanagedType.BStr), In] string RepositoryUserPassword, [MarshalAs(UnmanagedType.BStr), In] string PackageID, [MarshalAs(UnmanagedType.BStr), In, Optional] string VersionID, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageName, [DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default), In, Optional] DTSRepositoryStorageFlags Flags, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        [return: MarshalAs(UnmanagedType.Interface)]
        extern SavedPackageInfos _Package.GetSavedPackageInfos([MarshalAs(UnmanagedType.BStr), In] string UNCFile);
        /// <summary>
        /// The public UnInitialize carries the summary comment. This is its _Package counterpart
        /// with the same signature.
        /// </summary>
        extern void _Package.UnInitialize();
        extern void _Package.SaveToSQLServer([MarshalAs(UnmanagedType.BStr), In] string ServerName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerUserName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerPassword, [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default), In, Optional] DTSSQLServerStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageOwnerPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageOperatorPassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageCategoryID, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost, [In] bool bReusePasswords = true);
        extern void _Package.LoadFromSQLServer([MarshalAs(UnmanagedType.BStr), In] string ServerName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerUserName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerPassword, [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default), In, Optional] DTSSQLServerStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackagePassword, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageGuid, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageVersionGuid, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageName, [DefaultParameterValue(""), Optional, MarshalAs(UnmanagedType.Struct), In] ref object pVarPersistStgOfHost);
        extern void _Package.RemoveFromSQLServer([MarshalAs(UnmanagedType.BStr), In] string ServerName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerUserName, [MarshalAs(UnmanagedType.BStr), In, Optional] string ServerPassword, [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default), In, Optional] DTSSQLServerStorageFlags Flags, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageGuid, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageVersionGuid, [MarshalAs(UnmanagedType.BStr), In, Optional] string PackageName);
        /// <summary>
        /// The hidden-function flag is repeated on the explicit declaration so that the _Package
        /// metadata matches the public method.
        /// </summary>
        [TypeLibFunc(64)]
        extern void _Package.StartPreparationForStepsExecutingOnMainThread();
        /// <summary>
        /// This pairs with the explicit StartPreparation declaration above and carries the same
        /// flag value.
        /// </summary>
        [TypeLibFunc(64)]
        extern void _Package.EndPreparationForStepsExecutingOnMainThread();
    }
}
