/*
 * Declares managed views of COM interfaces so .NET code can drive the DTS objects: typed
 * collections of transformation sets and of transformations, an application object that hands out
 * server and repository storage objects, and a package object that executes, saves, loads and
 * removes packages. No member has a managed body. The runtime forwards each call to the COM object
 * behind the runtime-callable wrapper, converting strings to BSTR and object arguments to VARIANT.
 * Each interface is dual: early-bound calls use vtable slots in declaration order, and late-bound
 * callers use the DispId values. Both the member order and the DispIds must therefore keep
 * matching the COM type library.
 */
namespace DTS {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Wraps a COM collection of TransformationSet objects. DefaultMember("Item") together with
    /// Item's DispId 0 makes Item the default member, so late-bound callers that omit a member name
    /// reach it. IEnumerable lets foreach walk the collection through GetEnumerator.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("10021105-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [DefaultMember("Item")]
    public interface TransformationSets : IDTSStdObject, System.Collections.IEnumerable {
        
        /// <summary>
        /// Returns the owner typed only as IDTSStdObject, so callers need a cast to reach members
        /// of the concrete parent type.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// Index is marshaled as a VARIANT, so the COM object decides which kinds of key it
        /// accepts. A key it rejects comes back as a failing HRESULT, which the runtime raises as
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TransformationSet Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// DispId -4 is the standard new-enum slot. The custom marshaler turns the COM enumerator
        /// into an IEnumerator, and new hides the inherited IEnumerable.GetEnumerator so both
        /// resolve to this call. FRestricted hides it from scripting views but does not stop a
        /// managed foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie=null, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"+
            "")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Read through a COM call on every access and never cached on the managed side, so a loop
        /// bound taken once can go stale after Remove or Insert.
        /// </summary>
        [DispId(5)]
        int Count {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            get;
        }
        
        /// <summary>
        /// Passes the set across as an interface pointer; pair it with New, which only creates the
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] TransformationSet Object);
        
        /// <summary>
        /// Takes the same VARIANT key as Item, so the key kinds accepted are decided by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(101)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Position is a VARIANT like Index. DispIds 100 to 103 for Add, Remove, Insert and New are
        /// what late-bound callers use, so they must stay as listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(102)]
        void Insert([In()] [MarshalAs(UnmanagedType.Struct)] object Position, [In()] [MarshalAs(UnmanagedType.Interface)] TransformationSet Object);
        
        /// <summary>
        /// Creates a set from the ID string passed as bstrID and returns it. As the signature
        /// shows, it is not placed in the collection here; Add or Insert does that.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TransformationSet New([In()] [MarshalAs(UnmanagedType.BStr)] string bstrID);
    }
    
    /// <summary>
    /// Same shape as TransformationSets, with Transformation in place of TransformationSet for
    /// Item, Add, Insert and New. Only the GUID and the element type differ.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("10020D05-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [DefaultMember("Item")]
    public interface Transformations : IDTSStdObject, System.Collections.IEnumerable {
        
        /// <summary>
        /// Typed as IDTSStdObject, as in TransformationSets, so a cast is needed to reach the
        /// concrete owner.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// Default member through DispId 0; Index is a VARIANT whose accepted key kinds the COM
        /// object decides.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Transformation Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Same new-enum marshaling as in TransformationSets, letting foreach run over
        /// Transformation items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie=null, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"+
            "")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Fetched through COM on every read, with nothing cached on the managed side.
        /// </summary>
        [DispId(5)]
        int Count {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] Transformation Object);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(101)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Position is a VARIANT like Index; the DispIds from 100 to 103 match those of
        /// TransformationSets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(102)]
        void Insert([In()] [MarshalAs(UnmanagedType.Struct)] object Position, [In()] [MarshalAs(UnmanagedType.Interface)] Transformation Object);
        
        /// <summary>
        /// Returns a Transformation built from bstrID. A caller that needs it in the collection
        /// passes it to Add or Insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Transformation New([In()] [MarshalAs(UnmanagedType.BStr)] string bstrID);
    }
    
    /// <summary>
    /// Hands out storage-specific helpers. Each call passes server and credential strings as BSTRs
    /// plus a flags enum for the connection.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("10030001-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface _Application : IDTSStdObject {
        
        /// <summary>
        /// ConnectionFlags has no default here, so every caller must choose one. The package
        /// methods that take DTSSQLServerStorageFlags default to DTSSQLStgFlag_Default instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PackageSQLServer GetPackageSQLServer([In()] [MarshalAs(UnmanagedType.BStr)] string ServerName, [In()] [MarshalAs(UnmanagedType.BStr)] string UserName, [In()] [MarshalAs(UnmanagedType.BStr)] string Password, [In()] DTSSQLServerStorageFlags ConnectionFlags);
        
        /// <summary>
        /// Same pattern as GetPackageSQLServer with an extra DatabaseName, returning a
        /// PackageRepository. ConnectionFlags is again required.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PackageRepository GetPackageRepository([In()] [MarshalAs(UnmanagedType.BStr)] string ServerName, [In()] [MarshalAs(UnmanagedType.BStr)] string DatabaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string UserName, [In()] [MarshalAs(UnmanagedType.BStr)] string Password, [In()] DTSRepositoryStorageFlags ConnectionFlags);
    }
    
    /// <summary>
    /// Each load, save and remove call takes the location and credentials for one store: a storage
    /// file, a repository or SQL Server. The DispIds are not in declaration order
    /// (RemoveFromSQLServer at 106 follows 112 and 113), so neither the order nor the numbers can
    /// be tidied.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("10020205-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [DefaultMember("Steps")]
    public interface _Package : IDTSStdObject {
        
        /// <summary>
        /// Takes no arguments and returns nothing; a failure reported by the COM object arrives as
        /// an exception built from its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        void Execute();
        
        /// <summary>
        /// OwnerPassword and OperatorPassword may be omitted. pVarPersistStgOfHost is a ref VARIANT
        /// with an empty-string default, and C# lets COM callers drop both ref and the argument.
        /// bReusePasswords is a C# default of true, and its position is fixed by the COM signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(101)]
        void SaveToStorageFile([In()] [MarshalAs(UnmanagedType.BStr)] string UNCFile, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string OwnerPassword, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string OperatorPassword, [Optional()] [In()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In()] bool bReusePasswords = true);
        
        /// <summary>
        /// The four repository connection strings are required. Flags defaults to
        /// DTSReposFlag_Default through DefaultParameterValue, and CategoryID and the host storage
        /// VARIANT may be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(102)]
        void SaveToRepository([In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [Optional()] [In()] [DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string CategoryID, [Optional()] [In()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        
        /// <summary>
        /// PackageID is required here, while VersionID and PackageName are optional. Flags uses a
        /// C# default and is the final parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(103)]
        void RemoveFromRepository([In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In()] [MarshalAs(UnmanagedType.BStr)] string PackageID, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string VersionID, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageName, [In()] DTSRepositoryStorageFlags Flags = DTSRepositoryStorageFlags.DTSReposFlag_Default);
        
        /// <summary>
        /// Password is required here, although the save methods make passwords optional. PackageID,
        /// VersionID and Name may be omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(104)]
        void LoadFromStorageFile([In()] [MarshalAs(UnmanagedType.BStr)] string UNCFile, [In()] [MarshalAs(UnmanagedType.BStr)] string Password, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageID, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string VersionID, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string Name, [Optional()] [In()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        
        /// <summary>
        /// Takes the arguments of RemoveFromRepository plus the host storage VARIANT. Here Flags is
        /// marked Optional with a DefaultParameterValue instead of a C# default, and a ref
        /// parameter follows it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(105)]
        void LoadFromRepository([In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryServerName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryDatabaseName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string RepositoryUserPassword, [In()] [MarshalAs(UnmanagedType.BStr)] string PackageID, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string VersionID, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageName, [Optional()] [In()] [DefaultParameterValue(DTSRepositoryStorageFlags.DTSReposFlag_Default)] DTSRepositoryStorageFlags Flags, [Optional()] [In()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        
        /// <summary>
        /// Takes only the file path, with no password, and returns a SavedPackageInfos object from
        /// the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SavedPackageInfos GetSavedPackageInfos([In()] [MarshalAs(UnmanagedType.BStr)] string UNCFile);
        
        /// <summary>
        /// Takes no arguments. The runtime-callable wrapper still holds the COM object afterwards,
        /// so releasing it, for example with Marshal.ReleaseComObject, is a separate step.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(111)]
        void UnInitialize();
        
        /// <summary>
        /// Only ServerName is required. Flags defaults to DTSSQLStgFlag_Default and bReusePasswords
        /// to true. Owner and operator passwords are separate parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(112)]
        void SaveToSQLServer([In()] [MarshalAs(UnmanagedType.BStr)] string ServerName, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string ServerUserName, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string ServerPassword, [Optional()] [In()] [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageOwnerPassword, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageOperatorPassword, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageCategoryID, [Optional()] [In()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost, [In()] bool bReusePasswords = true);
        
        /// <summary>
        /// Takes a single PackagePassword where SaveToSQLServer takes owner and operator passwords.
        /// PackageGuid, PackageVersionGuid and PackageName are all optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(113)]
        void LoadFromSQLServer([In()] [MarshalAs(UnmanagedType.BStr)] string ServerName, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string ServerUserName, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string ServerPassword, [Optional()] [In()] [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackagePassword, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageGuid, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageVersionGuid, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageName, [Optional()] [In()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] ref object pVarPersistStgOfHost);
        
        /// <summary>
        /// Late-bound calls use DispId 106 even though the member is declared between 113 and 114.
        /// Unlike the other SQL Server methods, it takes no host storage VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(106)]
        void RemoveFromSQLServer([In()] [MarshalAs(UnmanagedType.BStr)] string ServerName, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string ServerUserName, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string ServerPassword, [Optional()] [In()] [DefaultParameterValue(DTSSQLServerStorageFlags.DTSSQLStgFlag_Default)] DTSSQLServerStorageFlags Flags, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageGuid, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageVersionGuid, [Optional()] [In()] [MarshalAs(UnmanagedType.BStr)] string PackageName);
        
        /// <summary>
        /// Takes only NewName, with no location or credentials.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(114)]
        void SaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string NewName);
        
        /// <summary>
        /// All four results come back through out parameters; VersionComments is converted from a
        /// BSTR into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(115)]
        void GetDTSVersionInfo([Optional()] out int VersionMajor, [Optional()] out int VersionMinor, [Optional()] out int VersionBuild, [Optional()] [MarshalAs(UnmanagedType.BStr)] out string VersionComments);
        
        /// <summary>
        /// Returns a BSTR converted to a string and also reports LineageShort through an out int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastExecutionLineage([Optional()] out int LineageShort);
        
        /// <summary>
        /// FHidden keeps this and EndPreparationForStepsExecutingOnMainThread out of type browsers.
        /// Both remain ordinary vtable members and can still be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(117)]
        void StartPreparationForStepsExecutingOnMainThread();
        
        /// <summary>
        /// Declared directly after StartPreparationForStepsExecutingOnMainThread, so its vtable
        /// slot depends on keeping that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(118)]
        void EndPreparationForStepsExecutingOnMainThread();
    }
}
