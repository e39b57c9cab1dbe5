namespace DTS
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    ///    This object contains runtime lineage information for a package task.
    /// </summary>
    [Guid("10030B10-EB1C-11CF-AE6E-00AA004A34D5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface StepLineage : IDTSStdObject
    {
        /// <summary>
        ///    Gets the object that contains this object.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(2)] get; }
        /// <summary>
        ///    Gets the collection of Properties maintained for this object.
        /// </summary>
        [DispId(7)]
        Properties Properties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(7)] get; }
        /// <summary>
        ///    Gets the name of the object.
        /// </summary>
        [DispId(9)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(9)] get; }
        /// <summary>
        ///    Gets a <b>DTSStepExecStatus</b>.
        /// </summary>
        [DispId(10)]
        DTSStepExecStatus StepExecutionStatus { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }
        /// <summary>
        ///    Returns a date indicating when package execution of the step began.
        /// </summary>
        [DispId(11)]
        DateTime StartTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }
        /// <summary>
        ///    Returns a date indicating when package execution of the step ended.
        /// </summary>
        [DispId(12)]
        DateTime FinishTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }
        /// <summary>
        ///    Gets the amount of time in seconds it took the step to execute.
        /// </summary>
        [DispId(13)]
        double ExecutionTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; }
        /// <summary>
        ///    Returns the HRESULT associated with an error.
        /// </summary>
        [DispId(14)]
        int ErrorCode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; }
        /// <summary>
        ///    Returns the source of the error.
        /// </summary>
        [DispId(15)]
        string ErrorSource { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(15)] get; }
        /// <summary>
        ///    Returns the error description provided by the step.
        /// </summary>
        [DispId(16)]
        string ErrorDescription { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(16)] get; }
        /// <summary>
        ///    Returns the full path of the help file.
        /// </summary>
        [DispId(17)]
        string ErrorHelpFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(17)] get; }
        /// <summary>
        ///    Returns the help file context ID.
        /// </summary>
        [DispId(18)]
        int ErrorHelpContext { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; }
        /// <summary>
        ///    Gets a <b>DTSStepExecResult</b>.
        /// </summary>
        [DispId(19)]
        DTSStepExecResult StepExecutionResult { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get; }
    }

    /// <summary>
    ///    Contains a collection of <b>StepLineage</b> objects.
    /// </summary>
    [Guid("10030B01-EB1C-11CF-AE6E-00AA004A34D5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface StepLineages : IDTSStdObject, IEnumerable
    {
        /// <summary>
        /// Exposes the collection to foreach through COM's _NewEnum slot, DISPID -4, which is why
        /// the DispId is negative and the member is marked restricted so scripting clients do not
        /// list it. The custom marshaler turns the returned IEnumVARIANT into a managed
        /// IEnumerator. Changing the DispId or dropping the marshaler would make foreach over
        /// StepLineages fail at run time, even though the interface still compiles. This enumerator
        /// and the EOF/Next pair are separate ways to walk the same records; code that mixes them
        /// on one instance should not assume they share a position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();

        /// <summary>
        ///    Indicates whether a call to the <b>Next</b> method extends past the end of the arrays managed by
        ///    the collection.
        /// </summary>
        [DispId(10)]
        bool EOF { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }
        /// <summary>
        ///    Returns the next <b>StepLineage</b> object in the collection.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] StepLineage Next();
    }
    
    /// <summary>
    ///    Defines the properties of a log entry.
    /// </summary>
    [Guid("10030810-EB1C-11CF-AE6E-00AA004A34D5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface StepLogRecord : IDTSStdObject
    {
        /// <summary>
        ///    Gets the object that contains the <b>StepLogRecord</b> object.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(2)] get; }
        /// <summary>
        ///    Gets the collection of properties maintained for this object.
        /// </summary>
        [DispId(7)]
        Properties Properties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(7)] get; }
        /// <summary>
        ///    Gets the name of the object to which the log entry applies.
        /// </summary>
        [DispId(9)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(9)] get; }

        /// <summary>
        ///    Gets a <b>DTSStepExecStatus</b>.
        /// </summary>
        [DispId(10)]
        DTSStepExecStatus StepExecutionStatus { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }
        /// <summary>
        ///    Gets the <b>ID</b> of the execution.
        /// </summary>
        [DispId(11)]
        object StepExecutionID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(11)] get; }
        /// <summary>
        ///    Gets the string form of the Execution lineage.
        /// </summary>
        [DispId(12)]
        string LineageFullID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(12)] get; }
        /// <summary>
        ///    Returns a date indicating when package execution began.
        /// </summary>
        [DispId(13)]
        DateTime StartTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; }
        /// <summary>
        ///    Returns a date indicating when package execution ended.
        /// </summary>
        [DispId(14)]
        DateTime FinishTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; }
        /// <summary>
        ///    Gets the amount of time spent in task execution.
        /// </summary>
        [DispId(15)]
        double ExecutionTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }
        /// <summary>
        ///    Gets the current progress count.
        /// </summary>
        [DispId(16)]
        object ProgressCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(16)] get; } 
        /// <summary>
        ///    Returns the HRESULT associated with an error.
        /// </summary>
        [DispId(17)]
        int ErrorCode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get; }
        /// <summary>
        ///    Returns the error description provided by the task.
        /// </summary>
        [DispId(18)]
        string ErrorDescription { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(18)] get; }
        /// <summary>
        ///    Gets a <b>DTSStepExecResult</b>.
        /// </summary>
        [DispId(19)]
        DTSStepExecResult StepExecutionResult { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get; }
    }

    /// <summary>
    ///    Contains a collection of <b>StepLogRecord</b> objects.
    /// </summary>
    [Guid("10030801-EB1C-11CF-AE6E-00AA004A34D5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface StepLogRecords : IDTSStdObject, IEnumerable
    {
        /// <summary>
        ///    Creates and returns an enumerator that iterates through the logs of the package.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
        
        /// <summary>
        ///    Indicates whether calling the <b>Next</b> method advances the object past the end of the array maintained 
        ///    by the collection storing this object.
        /// </summary>
        [DispId(10)]
        bool EOF { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }
        /// <summary>
        ///    Returns the next <b>StepLogRecord</b> object in the collection.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] StepLogRecord Next();
    }
    
    /// <summary>
    ///    Contains a collection of <b>Step</b> objects for a package.
    /// </summary>
    [Guid("10020302-EB1C-11CF-AE6E-00AA004A34D5"), DefaultMember("Item"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface Steps : IDTSStdObject, IEnumerable
    {
        /// <summary>
        ///    Gets the object that contains this object.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(2)] get; }
        
        /// <summary>
        ///    Retrieves the contained object at the specified zero-based index or with the specified string name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] Step Item([In, MarshalAs(UnmanagedType.Struct)] object Index);

        /// <summary>
        /// Same _NewEnum binding as the other collections: DISPID -4 plus the
        /// IEnumVARIANT-to-IEnumerator custom marshaler is what lets managed code write foreach
        /// over Steps. The member is restricted, so late-bound callers see Item and Count but not
        /// this method. Each call asks the COM object for a new enumerator. Adding, removing or
        /// inserting steps while one is live is governed by the COM side, not by this declaration,
        /// so collect the items first if the collection will be changed in the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
        
        /// <summary>
        ///    Gets the number of contained objects.
        /// </summary>
        [DispId(5)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        
        /// <summary>
        ///    Adds an object to the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] 
        [DispId(100)] void Add([In, MarshalAs(UnmanagedType.Interface)] Step Object);
        
        /// <summary>
        ///    Removes an object from the collection.
        /// </summary>
        // Cannot specify the type of Index, for compatibility with the OLE Automation "native" type VT_USERDEFINED.
        [MethodImpl(MethodImplOptions.InternalCall)] 
        [DispId(101)] void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        ///    Inserts an object into the collection.
        /// </summary>
        // Cannot specify the type of Position, for compatibility with the OLE Automation "native" type VT_USERDEFINED.
        [MethodImpl(MethodImplOptions.InternalCall)] 
        [DispId(102)] void Insert([In, MarshalAs(UnmanagedType.Struct)] object Position, [In, MarshalAs(UnmanagedType.Interface)] Step Object);
        
        /// <summary>
        ///    Creates and returns a new Step object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] 
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(103)] Step New();
    }

    /// <summary>
    ///    Defines a task for a package.
    /// </summary>
    [Guid("10020906-EB1C-11CF-AE6E-00AA004A34D5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface Task : IDTSStdObject
    {
        /// <summary>
        ///    Gets the object that contains this object.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(2)] get; }
        /// <summary>
        ///    Gets the collection of properties maintained for this object.
        /// </summary>
        [DispId(7)]
        Properties Properties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(7)] get; }
        /// <summary>
        ///    Gets or sets the name of the object.
        /// </summary>
        [DispId(9)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(9)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] set; }
        /// <summary>
        ///    Gets or sets the description of the object.
        /// </summary>
        [DispId(10)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(10)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] set; }
        /// <summary>
        ///    Executes the task.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)] void Execute([In] [MarshalAs(UnmanagedType.IDispatch)] object pPackage, [In] [MarshalAs(UnmanagedType.IDispatch)] object pPackageEvents, [In] [MarshalAs(UnmanagedType.IDispatch)] object pPackageLog, [In, Out] ref DTSTaskExecResult pTaskResult);
        /// <summary>
        ///    Gets the nonstandard task associated with this object.
        /// </summary>
        [DispId(11)]
        CustomTask CustomTask { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(11)] get; }
        /// <summary>
        /// Gets the custom task identifier.
        /// </summary>
        [DispId(12)]
        string CustomTaskID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(12)] get; }
    }

    /// <summary>
    ///    Provides access to information about a single installed task.
    /// </summary>
    [Guid("10030110-EB1C-11CF-AE6E-00AA004A34D5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface TaskInfo : IDTSStdObject
    {
        /// <summary>
        ///    Gets the object that contains this object.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(2)] get; }
        /// <summary>
        ///    Gets the collection of properties maintained for this object.
        /// </summary>
        [DispId(7)]
        Properties Properties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(7)] get; }
        /// <summary>
        ///    Gets the name of the object.
        /// </summary>
        [DispId(9)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(9)] get; }
        /// <summary>
        ///    Gets the description of the object.
        /// </summary>
        [DispId(11)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(11)] get; }
        /// <summary>
        ///    Gets the class identifier (CLSID) of a task.
        /// </summary>
        [DispId(12)]
        string ClassID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(12)] get; }
        /// <summary>
        ///    Gets the full path of the file that implements the task. The path name can include environment variables.
        /// </summary>
        [DispId(13)]
        string ImplementationFileName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(13)] get; }
        /// <summary>
        ///    Gets a string representation of the version information for the task.
        /// </summary>
        [DispId(14)]
        string ImplementationFileVersionString { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(14)] get; }
        /// <summary>
        ///    Gets the full path of the icon file to use for the task.
        /// </summary>
        [DispId(15)]
        string IconFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(15)] get; }
        /// <summary>
        ///    Gets the index of the icon used by the task.
        /// </summary>
        [DispId(16)]
        int IconIndex { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get; }
    }
    
    /// <summary>
    ///    Contains a collection of <b>TaskInfo</b> objects.
    /// </summary>
    [Guid("10030101-EB1C-11CF-AE6E-00AA004A34D5"), DefaultMember("Item"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface TaskInfos : IDTSStdObject, IEnumerable
    {
        /// <summary>
        ///    Gets the object that contains the collection of <b>TaskInfo</b> objects.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(2)] get; }
        
        /// <summary>
        ///    Retrieves the contained object at the specified zero-based index or with the specified string name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] 
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] TaskInfo Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        ///    Returns an enumerator that iterates through the collection.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        
        /// <summary>
        ///    Gets the number of contained objects.
        /// </summary>
        [DispId(5)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        /// <summary>
        ///    Indicates whether the collection loads the tasks each time it is enumerated or when it is created
        ///    and uses the cached list of tasks for all subsequent enumerations.
        /// </summary>
        [DispId(10)]
        bool UseCache {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(10)] set; }
        /// <summary>
        ///    Refreshes the data in the underlying task collection.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }
    
    /// <summary>
    ///    Defines Task logging information.
    /// </summary>
    [Guid("10030910-EB1C-11CF-AE6E-00AA004A34D5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface TaskLogRecord : IDTSStdObject
    {
        /// <summary>
        ///    Gets the object that contains the <b>TaskLogRecord</b> object.
        /// </summary>
        [DispId(2)]
        IDTSStdObject Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(2)] get; }
        /// <summary>
        ///    Gets the properties of the object.
        /// </summary>
        [DispId(7)]
        Properties Properties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(7)] get; }
        /// <summary>
        ///    Gets the sequential number of the error.
        /// </summary>
        [DispId(10)]
        int SequenceID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }
        /// <summary>
        ///    Returns the HRESULT associated with the error.
        /// </summary>
        [DispId(11)]
        int ErrorCode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }
        /// <summary>
        ///    Returns the error description provided by the task.
        /// </summary>
        [DispId(12)]
        string ErrorDescription { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(12)] get; }
    }
}
