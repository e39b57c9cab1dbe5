/*
 * Declares managed views of three COM automation interfaces, so .NET code can drive a package's
 * connections through runtime-callable wrappers. Connections is the collection owned by a package,
 * and Connection and Connection2 describe one connection's settings and its acquire/release cycle.
 * Every member is a runtime-implemented call into the COM object. Strings are marshaled as BSTRs
 * and object results as COM interface pointers. A Connection comes from Connections.New,
 * NewDataLink or Item, gets its DataSource, Catalog and credential properties set, and
 * AcquireConnection and ReleaseConnection bracket its use. Warning 1591, about public members
 * without XML documentation, is silenced here and restored at the end.
 */
#pragma warning disable 1591

namespace DTS {
    
    
    /// <summary>
    /// Connection Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4288)]
    [System.Runtime.InteropServices.GuidAttribute("10020C06-EB1C-11CF-AE6E-00AA004A34D5")]
    public interface Connection : IDTSStdObject {
        
        /// <summary>
        /// The Connection's owner (a package)
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IDTSStdObject Parent {
            // InternalCall together with ComImport means there is no managed body: the runtime
            // forwards each accessor to the COM object behind the wrapper. The owner comes back as
            // an interface pointer typed only as IDTSStdObject. Code that needs the package type
            // must cast it, which issues a QueryInterface and throws InvalidCastException if the
            // object does not support the requested interface.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Connection properties collection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Properties Properties {
            // Properties returns a general property collection, while ConnectionProperties (DispId
            // 15) returns a separate OleDBProperties collection. Provider settings and the
            // connection's own properties are therefore reached through two different objects.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The friendly name of the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string Name {
            // The runtime converts the returned BSTR into a managed string and frees the native
            // copy after the call, so the caller owns only the managed string. A null BSTR arrives
            // as null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // With [In] and BStr, the runtime builds a temporary BSTR from the managed value for
            // the length of the call and frees it afterwards. A null string is passed as a null
            // BSTR. Any rule about empty or duplicate names is enforced, if at all, inside the COM
            // object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A description of the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        string Description {
            // Both accessors repeat the property's DispId 24, so an IDispatch get and put resolve
            // to one member id. DispIds in this interface do not follow declaration order, so a
            // new member must take an id that no other member of the same interface already uses.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The signature declares no HRESULT. A failing HRESULT from the COM object therefore
            // surfaces in managed code as an exception, not as a return value, and the same holds
            // for every member in this file.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The ID of the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        int ID {
            // ID is a plain 32-bit int with no MarshalAs attribute, so it crosses by value with no
            // conversion in either direction.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            // Nothing in these declarations ties ID to a position in Connections or checks it for
            // uniqueness. Any such rule lives in the COM object, so a caller that assigns IDs
            // cannot rely on these signatures to catch a clash.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Specifies whether the Connection is reusable
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool Reusable {
            // bool with no MarshalAs uses COM interop's default VARIANT_BOOL marshaling for
            // interface members, so true crosses as -1 and false as 0. The same applies to every
            // bool property below.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            // The setter passes the flag in-only. How Reusable affects sharing between tasks is
            // decided by the COM object, since nothing here links it to AcquireConnection.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Specifies whether the Connection should be made immediately
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool ConnectImmediate {
            // ConnectImmediate is a writable flag read through DispId 12. These declarations give
            // it no tie to AcquireConnection, so when the native connection actually opens is
            // determined by the COM object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            // Like every setter here it returns nothing to managed code. Whether a change took
            // effect can only be seen by reading the getter back, or by watching Connected.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Specifies whether the Connection has been made
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool Connected {
            // Connected has no setter, so managed code can observe this state but cannot assign
            // it. Each read is a fresh call to the COM object, and the wrapper does not cache the
            // value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
        }
        
        /// <summary>
        /// Specifies whether the Connection is currently in use
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool InUse {
            // InUse is also read-only and fetched on each access. A check of InUse followed by
            // AcquireConnection is two separate COM calls, so the state can differ between them if
            // the same object is shared.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
        }
        
        /// <summary>
        /// The Connection's set of OLE DB properties
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        OleDBProperties ConnectionProperties {
            // Returns the OleDBProperties collection as an interface pointer wrapped by the
            // runtime. The underlying COM reference is released when the wrapper is collected or
            // passed to Marshal.ReleaseComObject.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The last task to acquire the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string LastOwnerTaskName {
            // Read-only BSTR. Within Connection, the only member that accepts a task name is the
            // TaskName argument of AcquireConnection, so that is the value to match when tracing
            // which task acquired the connection.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The name of the data source
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string DataSource {
            // DataSource, UserID, Password and Catalog are plain BSTR properties with no format
            // checks in these declarations. What counts as a valid value depends on the provider
            // named by ProviderID and is judged by the COM object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Changing DataSource while Connected is true is accepted or rejected by the COM
            // object. These declarations add no guard, so a rejected change shows up only as an
            // exception from this setter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The user ID to be used when connecting
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string UserID {
            // UserID shares DispId 18 across both accessors, so late-bound and early-bound callers
            // reach the same member.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The user id is copied into a temporary BSTR for the call. The COM object receives
            // its own copy, not a reference to the managed string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The password to be used when connecting
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string Password {
            // Password is read back along the same path as the other strings: the COM object
            // returns a BSTR, and the runtime converts it and frees it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Assigning null passes a null BSTR; how the COM object treats that, compared with an
            // empty password, is decided on the native side.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The connection timeout
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int ConnectionTimeout {
            // Plain int with no unit or range stated in these declarations. Negative or very large
            // values are passed through unchanged and checked, if at all, by the COM object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
            // In-only int setter with DispId 20, matching the getter so IDispatch get and put
            // address the same member.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The ID of the provider for the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string ProviderID {
            // No setter is declared. Among these interfaces, the only place a provider id is
            // passed in is the ProviderID argument of Connections.New, so this getter only reports
            // the provider.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The default catalog to use when connecting
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        string Catalog {
            // Catalog is a read/write BSTR like DataSource. Both accessors carry DispId 22.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The catalog name is marshaled in-only as a BSTR. Its validity is known only to the
            // provider and checked on the native side.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Specifies whether to use a trusted connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool UseTrustedConnection {
            // UseTrustedConnection uses the default VARIANT_BOOL mapping. Its interaction with
            // UserID and Password is not expressed in these signatures.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
            // In-only bool setter. The getter and setter share DispId 23.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Acquires the Connection for use
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object AcquireConnection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TaskName);

        /// <summary>
        /// Releases the Connection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void ReleaseConnection();
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool InTransaction {
            // The getter converts the native VARIANT_BOOL to a managed bool on each read. Nothing
            // here caches whether a transaction is open.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }
        
        /// <summary>
        /// Specifies whether to use a data link file
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        bool UseDSL {
            // This getter carries an extra TypeLibFunc flag that the setter below does not, so the
            // two accessors differ in type-library attributes while sharing DispId 26.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(64)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
            // The setter has no TypeLibFunc attribute and passes the flag in-only.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The path to the data link file
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        string UDLPath {
            // In Connection, UDLPath has only a getter. Connection2 declares the same DispId 27
            // with a setter as well, and that is the one member-level difference between the two
            // interfaces.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
    
    /// <summary>
    /// Connection2 Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4288)]
    [System.Runtime.InteropServices.GuidAttribute("10020C07-EB1C-11CF-AE6E-00AA004A34D5")]
    public interface Connection2 : IDTSStdObject {
        
        /// <summary>
        /// The Connection's owner (a package)
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IDTSStdObject Parent {
            // Connection2 redeclares all of Connection's members under its own GUID instead of
            // inheriting from it. An object reached as Connection is viewed as Connection2 only by
            // casting the wrapper, which issues a QueryInterface for this GUID and throws
            // InvalidCastException if the object lacks it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Connection properties collection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Properties Properties {
            // For an imported dual interface, declaration order fixes the vtable slots. This list
            // must follow the native Connection2 order, and moving or inserting a member would
            // send early-bound calls to the wrong slot.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The friendly name of the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string Name {
            // Name keeps DispId 9 as in Connection, so late-bound code that uses the id or the
            // name behaves the same through either interface.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Same in-only BSTR setter as Connection.Name. The runtime allocates the BSTR for the
            // call and frees it afterwards.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A description of the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        string Description {
            // Description keeps DispId 24, matching Connection.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The ID of the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        int ID {
            // ID is a by-value int here too, with DispId 10 on both accessors.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Specifies whether the Connection is reusable
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool Reusable {
            // Reusable keeps DispId 11 and default VARIANT_BOOL marshaling.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Specifies whether the Connection should be made immediately
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool ConnectImmediate {
            // ConnectImmediate keeps DispId 12; its getter and setter mirror Connection's.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Specifies whether the Connection has been made
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool Connected {
            // Connected has no setter in Connection2 either, so this state is observable but not
            // assignable from managed code.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
        }
        
        /// <summary>
        /// Specifies whether the Connection is currently in use
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool InUse {
            // InUse stays read-only and is fetched fresh on each access.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
        }
        
        /// <summary>
        /// The Connection's set of OLE DB properties
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        OleDBProperties ConnectionProperties {
            // Returns the same kind of OleDBProperties wrapper as Connection.ConnectionProperties,
            // under DispId 15.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The last task to acquire the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string LastOwnerTaskName {
            // LastOwnerTaskName is read-only. The TaskName passed to AcquireConnection in this
            // interface is the only task name these declarations accept.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The name of the data source
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string DataSource {
            // DataSource keeps DispId 17 and BSTR marshaling in both directions.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The user ID to be used when connecting
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        string UserID {
            // UserID keeps DispId 18.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The password to be used when connecting
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string Password {
            // Password keeps DispId 19 and the same BSTR conversion as the other strings.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The connection timeout
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int ConnectionTimeout {
            // ConnectionTimeout is again a plain int, with no unit or range given here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The ID of the provider for the Connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        string ProviderID {
            // ProviderID is read-only in Connection2 as well. Only UDLPath gained a setter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The default catalog to use when connecting
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        string Catalog {
            // Catalog keeps DispId 22 with both accessors.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Specifies whether to use a trusted connection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool UseTrustedConnection {
            // UseTrustedConnection keeps DispId 23.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Acquires the Connection for use
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object AcquireConnection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TaskName);

        /// <summary>
        /// Releases the Connection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void ReleaseConnection();
        
        /// <summary>
        /// Has no XML summary, as in Connection. It is read-only under DispId 25.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool InTransaction {
            // Each read is a separate COM call that returns a VARIANT_BOOL converted to bool.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }
        
        /// <summary>
        /// Specifies whether to use a data link file
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        bool UseDSL {
            // The getter carries the same extra TypeLibFunc flag as in Connection, and the setter
            // again does not.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(64)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The path to the data link file
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        string UDLPath {
            // The getter matches Connection.UDLPath, so reading the path works through either
            // interface.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // This setter exists only on Connection2, so code that must change the data-link path
            // needs the Connection2 view. NewDataLink on Connections also takes a UDLPath string,
            // giving a second way to reach a data-link-based connection.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// Connections Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4288)]
    [System.Runtime.InteropServices.GuidAttribute("10020C05-EB1C-11CF-AE6E-00AA004A34D5")]
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface Connections : IDTSStdObject, System.Collections.IEnumerable {
        
        /// <summary>
        /// The collection's owner
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IDTSStdObject Parent {
            // Returns the collection's owner as an IDTSStdObject wrapper. Connections also
            // implements IEnumerable: its GetEnumerator uses dispatch id -4 and the
            // EnumeratorToEnumVariantMarshaler, which turns the COM enumerator into an
            // IEnumerator, so foreach works over the collection. BeginAcquireMultipleConnections
            // and EndAcquireMultipleConnections take no arguments and form a begin/end pair around
            // a batch of acquisitions.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId 0 together with DefaultMember("Item") makes Item the default member, so
        /// late-bound callers can index the collection directly. Index is marshaled as a VARIANT,
        /// so any value a VARIANT can carry may be passed, such as an int or a string. Which kinds
        /// are accepted, and what happens for an absent key, is decided by the COM object; a
        /// failure arrives as an exception. The result is typed Connection, so a cast is needed to
        /// reach Connection2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Connection Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The number of members in the collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int Count {
            // Count is fetched from the COM object on every access. A loop over indices should
            // read it again after Add, Remove, Insert, New or NewDataLink change the collection,
            // rather than reuse an earlier value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }

        /// <summary>
        /// Adds an existing Connection to the collection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Connection Object);

        /// <summary>
        /// Removes a Connection object from the collection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);

        /// <summary>
        /// Adds an existing Connection to the collection at a specified position
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void Insert([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Position, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Connection Object);

        /// <summary>
        /// Create a new Connection object and add it to the collection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Connection New([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProviderID);

        /// <summary>
        /// Start of multiple connections acquisition
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void BeginAcquireMultipleConnections();

        /// <summary>
        /// End of multiple connections acquisition
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        void EndAcquireMultipleConnections();
        
        /// <summary>
        /// Create a new Connection object from a data link and add it to the collection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Connection NewDataLink([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UDLPath);
    }
}
#pragma warning restore 1591
