/*
 * Declares the COM interface of a task that transfers objects from a source connection to a
 * destination connection. Callers set the connection properties for each side, choose what to copy
 * with CopyAllObjects and the object list built by AddObjectForTransfer, set the schema, data and
 * script options, and then call Execute, which returns its outcome through a by-reference result.
 * Members bind to function-table slots in declaration order, so that order must be kept even where
 * dispatch ids run out of sequence.
 */
namespace DTS {
    using Microsoft.Win32;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    
    /// <summary>
    /// ComImport with this Guid binds the interface to the existing COM type; casts to it query for
    /// this interface id, so a mismatched Guid makes those casts fail.
    /// </summary>
    [ComImport()]
    [Guid("1002090E-EB1C-11CF-AE6E-00AA004A34D5")]
    [TypeLibType(4288)]
    public interface TransferObjectsTask : IDTSStdObject {

        [DispId(7)]
        Properties Properties { [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(9)]
        string Name {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }

        [DispId(10)]
        string Description {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(10)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }

        /// <summary>
        /// The package, its events object and its log are passed as IDispatch pointers typed
        /// object, so any such COM object compiles here; pTaskResult is ref, so it carries a value
        /// in and the result back out.
        /// </summary>
        [DispId(100)]
        void Execute([In()] [MarshalAs(UnmanagedType.IDispatch)] object pPackage, 
            [In()] [MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, 
            [In()] [MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, 
            [In()] [Out()] ref DTSTaskExecResult pTaskResult);
        
        /// <summary>
        /// Appends one entry, given by name, owner and DTSSQLObjectType, to the object list that
        /// GetObjectForTransfer reads back by Index and ResetObjectsList empties.
        /// </summary>
        [DispId(101)]
        void AddObjectForTransfer([In()] [MarshalAs(UnmanagedType.BStr)] string ObjectName, 
            [In()] [MarshalAs(UnmanagedType.BStr)] string OwnerName, 
            [In()] DTSSQLObjectType Type);
        
        /// <summary>
        /// The name, owner and type of one list entry come back together through out parameters
        /// instead of a return value.
        /// </summary>
        [DispId(102)]
        void GetObjectForTransfer([In()] int Index, 
            [MarshalAs(UnmanagedType.BStr)] out string ObjectName, 
            [MarshalAs(UnmanagedType.BStr)] out  string OwnerName, 
            out DTSSQLObjectType Type);
        
        [DispId(103)]
        void ResetObjectsList();
        
        [DispId(104)]
        void CancelExecution();
        
        /// <summary>
        /// The Source properties and the matching Destination properties at dispatch ids 20 to 24
        /// describe the two ends of the transfer; servers, logins, passwords and databases all
        /// cross as BSTR strings.
        /// </summary>
        [DispId(15)]
        string SourceServer {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(15)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }

        [DispId(16)]
        string SourceLogin {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(16)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }

        [DispId(17)]
        string SourcePassword {
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(17)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }
        
        /// <summary>
        /// This bool has no MarshalAs, so COM interop uses its default for interface members,
        /// VARIANT_BOOL, where true crosses as -1.
        /// </summary>
        [DispId(18)]
        bool SourceUseTrustedConnection {
            [DispId(18)]
            get ;
            [DispId(18)]
            [param: In()]
            set ;
        }
        [DispId(19)]
        string SourceDatabase {
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(19)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }

        [DispId(20)]
        string DestinationServer {
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(20)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }

        [DispId(21)]
        string DestinationLogin {
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(21)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }

        [DispId(22)]
        string DestinationPassword {
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(22)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }
        
        [DispId(23)]
        bool DestinationUseTrustedConnection {
            [DispId(23)]
            get ;
            [DispId(23)]
            [param: In()]
            set ;
        }
        [DispId(24)]
        string DestinationDatabase {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(24)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }

        [DispId(25)]
        string ScriptFileDirectory {
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get ;
            [DispId(25)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set ;
        }
        
        /// <summary>
        /// Dispatch id 34 comes before ids 26 to 33 because declaration order, not the id, fixes
        /// the function-table slot; moving this property would shift every later slot.
        /// </summary>
        [DispId(34)]
        bool CopyAllObjects {
            [DispId(34)]
            get ;
            [DispId(34)]
            [param: In()]
            set ;
        }
        [DispId(26)]
        bool IncludeDependencies {
            [DispId(26)]
            get ;
            [DispId(26)]
            [param: In()]
            set ;
        }
        [DispId(27)]
        bool IncludeLogins {
            [DispId(27)]
            get ;
            [DispId(27)]
            [param: In()]
            set ;
        }
        [DispId(28)]
        bool IncludeUsers {
            [DispId(28)]
            get ;
            [DispId(28)]
            [param: In()]
            set ;
        }
        
        [DispId(29)]
        bool DropDestinationObjectsFirst {
            [DispId(29)]
            get ;
            [DispId(29)]
            [param: In()]
            set ;
        }
        [DispId(30)]
        bool CopySchema {
            [DispId(30)]
            get ;
            [DispId(30)]
            [param: In()]
            set ;
        }
        /// <summary>
        /// CopyData, ScriptOption and ScriptOptionEx take enum values that cross the COM boundary
        /// as their underlying integers.
        /// </summary>
        [DispId(31)]
        DTSTransfer_CopyDataOption CopyData {
            [DispId(31)]
            get ;
            [DispId(31)]
            [param: In()]
            set ;
        }
        [DispId(32)]
        DTSTransfer_ScriptOption ScriptOption {
            [DispId(32)]
            get ;
            [DispId(32)]
            [param: In()]
            set ;
        }

        [DispId(33)]
        DTSTransfer_ScriptOptionEx ScriptOptionEx {
            [DispId(33)]
            get ;
            [DispId(33)]
            [param: In()]
            set ;
        }
    }
}
