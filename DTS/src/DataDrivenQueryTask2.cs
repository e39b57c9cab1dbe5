/*
 * Declares a COM interop view of a data-driven query task so that managed code can read and set
 * the task's settings and run it. No member has a body. Every accessor and Execute is marked
 * InternalCall, so the runtime forwards each call to the underlying COM object. Each member is
 * declared with new, hiding the same-named member of DataDrivenQueryTask. For a ComImport
 * interface, the order of these declarations fixes which native slot each early-bound call
 * reaches. Strings cross as BSTRs, object-typed values as VARIANTs, and properties typed as other
 * interop interfaces come back as COM interface pointers.
 */
namespace DTS {

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    ///DataDrivenQueryTask2 interface definition.
    ///</summary>
    [TypeLibType(4288)]
    [Guid("1002090B-EB1C-11CF-AE6E-00AA004A34D5")]
    [ComImport()]
    public interface DataDrivenQueryTask2 : DataDrivenQueryTask {

        /// <summary>
        /// Only a getter is declared, so the Properties object cannot be replaced through this
        /// interface; it arrives as a COM interface pointer rather than an IDispatch-only
        /// reference.
        /// </summary>
        [DispId(7)]
        new Properties Properties {
            // Late-bound callers reach this accessor through IDispatch by DispId 7, so changing
            // the number would route their calls to a different member or to none.
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        /// <summary>
        /// A managed string assigned here is converted to a BSTR on the way in, and the BSTR the
        /// getter returns is converted back into a new managed string.
        /// </summary>
        [DispId(9)]
        new string Name {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Marked In only, so the value flows to the COM object and nothing is copied back into
            // the caller's string.
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(10)]
        new string Description {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        /// <summary>
        /// Runs the task. A non-null value for each of the three object arguments must be
        /// marshalable as an IDispatch pointer. pTaskResult is passed by reference as In and Out,
        /// so the caller's value is sent in, and whatever the COM object writes is copied back into
        /// the caller's variable when the call returns. DispId 100 sits apart from the ids around
        /// it, and late-bound callers depend on that exact number.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Execute([In()] [MarshalAs(UnmanagedType.IDispatch)] object pPackage, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, [In()] [Out()] ref DTSTaskExecResult pTaskResult);

        /// <summary>
        /// Vtable position follows textual order, not DispId: the ids run 7, 9, 10, 100, then 16
        /// onward, and early-bound slots follow this written sequence. Reordering declarations
        /// would send calls to the wrong native method.
        /// </summary>
        [DispId(16)]
        new int SourceConnectionID {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(17)]
        new string SourceObjectName {
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(18)]
        new string SourceSQLStatement {
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(18)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        /// <summary>
        /// Integers cross unchanged as 32-bit values, which is why these int properties carry no
        /// MarshalAs attribute.
        /// </summary>
        [DispId(19)]
        new int DestinationConnectionID {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(19)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(20)]
        new string DestinationObjectName {
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(20)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(21)]
        new string DestinationSQLStatement {
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(21)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(22)]
        new int ProgressRowCount {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(23)]
        new int MaximumErrorCount {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(24)]
        new string ExceptionFileName {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(25)]
        new int FetchBufferSize {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        /// <summary>
        /// Getter only: the OleDBProperties reference is marshaled as a COM interface pointer and
        /// cannot be assigned through this interface.
        /// </summary>
        [DispId(26)]
        new OleDBProperties SourceCommandProperties {
            [DispId(26)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(27)]
        new OleDBProperties DestinationCommandProperties {
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        /// <summary>
        /// As with the other interface-typed properties here, only a getter exists, so callers
        /// receive the COM object's own Transformations reference and never set one.
        /// </summary>
        [DispId(28)]
        new Transformations Transformations {
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(29)]
        new Lookups Lookups {
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        /// <summary>
        /// DispId 30 is not declared anywhere in this interface, so no member here answers to that
        /// id.
        /// </summary>
        [DispId(31)]
        new Columns DestinationColumnDefinitions {
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        /// <summary>
        /// Each query string (insert, update, delete, user) is followed by a Columns property; the
        /// string can be set, while its column collection can only be fetched.
        /// </summary>
        [DispId(32)]
        new string InsertQuery {
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(32)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        /// <summary>
        /// Getter only, returned as a COM interface pointer like the other Columns properties in
        /// this interface.
        /// </summary>
        [DispId(33)]
        new Columns InsertQueryColumns {
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(34)]
        new string UpdateQuery {
            [DispId(34)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(34)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(35)]
        new Columns UpdateQueryColumns {
            [DispId(35)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(36)]
        new string DeleteQuery {
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(36)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(37)]
        new Columns DeleteQueryColumns {
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(38)]
        new string UserQuery {
            [DispId(38)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(38)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(39)]
        new Columns UserQueryColumns {
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        /// <summary>
        /// A delimiter string is marshaled as a BSTR like the other strings here, so an empty
        /// managed string and null may reach the COM object as different values.
        /// </summary>
        [DispId(40)]
        new string ExceptionFileColumnDelimiter {
            [DispId(40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(40)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(41)]
        new string ExceptionFileRowDelimiter {
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(41)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        /// <summary>
        /// Marshaled as a VARIANT: the getter returns whatever boxed type the COM object stores, so
        /// callers should check the runtime type before casting. The setter converts the managed
        /// object into a VARIANT, with null becoming an empty VARIANT.
        /// </summary>
        [DispId(42)]
        new object FirstRow {
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter mirrors the getter's VARIANT marshaling; LastRow below follows the same
            // pattern.
            [DispId(42)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(43)]
        new object LastRow {
            [DispId(43)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(43)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        /// <summary>
        /// Read-only VARIANT: the interface does not fix the boxed type, so a caller should test it
        /// before unboxing. RowsInError below behaves the same way.
        /// </summary>
        [DispId(44)]
        new object RowsComplete {
            [DispId(44)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(45)]
        new object RowsInError {
            [DispId(45)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        /// <summary>
        /// An enum crosses as its underlying integer, so a value outside the named members passes
        /// through unchanged in either direction.
        /// </summary>
        [DispId(46)]
        new DTSExceptionFileOptions ExceptionFileOptions {
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(46)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        [DispId(47)]
        new string ExceptionFileTextQualifier {
            [DispId(47)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(47)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }


        /// <summary>
        /// Being declared last, this property occupies the final vtable slot of the interface.
        /// Appending a member after it leaves earlier slots intact, whereas inserting one above it
        /// would shift every later slot.
        /// </summary>
        [DispId(48)]
        new string InputGlobalVariableNames {
            [DispId(48)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(48)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
