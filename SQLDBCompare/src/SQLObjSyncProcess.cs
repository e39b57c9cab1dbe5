/*
 * Copies one compared SQL object (a table, view, stored procedure or user-defined function) from
 * one server's database to the other with a DTS transfer-objects package, while a modal progress
 * window shows how far it has got. StartSyncSQLObj builds a display name, queues CopySQLObjThread
 * on the thread pool and blocks in ShowDialog. The worker picks the source and destination configs
 * and the owner name, then hands them to CopyTableUseDTS, which builds and runs the package.
 * PackageEventsSink receives the package's events and uses the static progress callback and
 * success flag. It also reports to the parent dialog through OnSyncProcessFinished and ends the
 * progress window, which lets ShowDialog return. Because these fields are static, they are shared
 * by every instance and by the nested sink.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DTS;
using SQLDBCompareCmd;

namespace SQLDBCompare
{
    public class SQLObjSyncProcess
    {
        /// <summary>
        /// Node-type values cast to int so they can be compared with CompareObjects.nObjectType; a
        /// type matching none of the four gets no name, owner or transfer object.
        /// </summary>
        private const int nObjTypeTable = (int)NodeType.NODE_DATABASE_TABLE;
        private const int nObjTypeView = (int)NodeType.NODE_DATABASE_VIEW;
        private const int nObjTypeStoredProc = (int)NodeType.NODE_DATABASE_STORED_PROC;
        private const int nObjTypeUDF = (int)NodeType.NODE_DATABASE_USER_DEF_FUNC;

        /// <summary>
        /// Cast to SyncGroupConfirmDlg in OnSyncProcessFinished, so the parent passed to the
        /// constructor must be of that type.
        /// </summary>
        static private object m_objParent = null;
        static private CompareObjects m_objsCompare = null;
        /// <summary>
        /// Set by the worker thread from the queued state object. After End it is set back to null,
        /// so the null checks let End run at most once per copy.
        /// </summary>
        static public BestCommonObj.IProgressCallback callback = null;
        /// <summary>
        /// Written by the worker and the sink, and read by StartSyncSQLObj once the dialog has
        /// closed.
        /// </summary>
        static public bool m_bCopySQLObjSuccess = false;
        /// <summary>
        /// True copies obj1 from server 1 to server 2; false copies obj2 the other way.
        /// </summary>
        static public bool m_bCopyFromObj1ToObj2 = true;
        /// <summary>
        /// Used in the progress window title and as the caption of the OnError message box. Being
        /// static, it keeps the last value when nObjectType matches none of the four types.
        /// </summary>
        static public string m_strSQLObjName = "";

        /// <summary>
        /// True maps to CopyData None (schema only); false maps to CopyData Replace, which also
        /// copies the rows.
        /// </summary>
        public bool m_bCopyStructOnly = true;
        public bool m_bCopyIncludeDependencies = false;
        string m_strServer1 = "";
        string m_strServer2 = "";

        /// <summary>
        /// Stores the parent, the compared pair and the direction in static fields, so a new
        /// instance replaces what an earlier one set.
        /// </summary>
        public SQLObjSyncProcess(object objParent, string strServer1, string strServer2, CompareObjects objCmp, bool bFromObj1ToObj2)
        {
            m_objParent = objParent;
            m_strServer1 = strServer1;
            m_strServer2 = strServer2;
            m_objsCompare = objCmp;
            m_bCopyFromObj1ToObj2 = bFromObj1ToObj2;
            m_bCopySQLObjSuccess = false;
        }

        public void SetCopyIncludeDependencies(bool bInclude)
        {
            m_bCopyIncludeDependencies = bInclude;
        }

        /// <summary>
        /// Returns false without showing any window when the source side of the pair is null. For
        /// example, obj1 null with a copy from 1 to 2 returns false at once.
        /// </summary>
        public bool StartSyncSQLObj()
        {
            m_bCopySQLObjSuccess = false;

            if ((m_objsCompare.obj1 == null) && m_bCopyFromObj1ToObj2)
                return m_bCopySQLObjSuccess;

            if ((m_objsCompare.obj2 == null) && !m_bCopyFromObj1ToObj2)
                return m_bCopySQLObjSuccess;

            if (m_bCopyFromObj1ToObj2)
            {
                // These checks are independent ifs; at most one matches, and it casts the source
                // object to the DMO interface for that type.
                if (m_objsCompare.nObjectType == nObjTypeTable)
                {
                    sqldmoTypeLib._Table tObj = (sqldmoTypeLib._Table)m_objsCompare.obj1;
                    m_strSQLObjName = "table " + tObj.Name;
                }
                if (m_objsCompare.nObjectType == nObjTypeUDF)
                {
                    sqldmoTypeLib._UserDefinedFunction tObj = (sqldmoTypeLib._UserDefinedFunction)m_objsCompare.obj1;
                    m_strSQLObjName = "user defined function " + tObj.Name;
                }
                if (m_objsCompare.nObjectType == nObjTypeView)
                {
                    sqldmoTypeLib._View tObj = (sqldmoTypeLib._View)m_objsCompare.obj1;
                    m_strSQLObjName = "view " + tObj.Name;
                }
                if (m_objsCompare.nObjectType == nObjTypeStoredProc)
                {
                    sqldmoTypeLib._StoredProcedure tObj = (sqldmoTypeLib._StoredProcedure)m_objsCompare.obj1;
                    m_strSQLObjName = "stored procedure " + tObj.Name;
                }
            }
            else
            {
                if (m_objsCompare.nObjectType == nObjTypeTable)
                {
                    sqldmoTypeLib._Table tObj = (sqldmoTypeLib._Table)m_objsCompare.obj2;
                    m_strSQLObjName = "table " + tObj.Name;
                }
                if (m_objsCompare.nObjectType == nObjTypeUDF)
                {
                    sqldmoTypeLib._UserDefinedFunction tObj = (sqldmoTypeLib._UserDefinedFunction)m_objsCompare.obj2;
                    m_strSQLObjName = "user defined function " + tObj.Name;
                }
                if (m_objsCompare.nObjectType == nObjTypeView)
                {
                    sqldmoTypeLib._View tObj = (sqldmoTypeLib._View)m_objsCompare.obj2;
                    m_strSQLObjName = "view " + tObj.Name;
                }
                if (m_objsCompare.nObjectType == nObjTypeStoredProc)
                {
                    sqldmoTypeLib._StoredProcedure tObj = (sqldmoTypeLib._StoredProcedure)m_objsCompare.obj2;
                    m_strSQLObjName = "stored procedure " + tObj.Name;
                }
            }            

            // The window serves as the modal dialog and, in the worker, as the IProgressCallback.
            BestCommonObj.ProgressWindow pWindow = new BestCommonObj.ProgressWindow();
            pWindow.Text = "Copy " + m_strSQLObjName + " ...";

            // The copy runs on a pool thread while ShowDialog blocks here; the window is passed as
            // the state object and used as the progress callback, so its dialog ends when the sink,
            // or a copy that failed before any package event, calls End.
            ThreadPool.QueueUserWorkItem(new WaitCallback(CopySQLObjThread), pWindow);
            pWindow.ShowDialog();            
            // Read only after ShowDialog returns, which happens once the callback's End has closed
            // the window.
            return m_bCopySQLObjSuccess;
        }

        /// <summary>
        /// Runs on a pool thread. The status object must be the ProgressWindow, used both as
        /// IProgressCallback and as a Form.
        /// </summary>
        public void CopySQLObjThread(Object status)
        {
            SQLServerConfig SQLServer1Config = new SQLServerConfig();
            SQLServerConfig SQLServer2Config = new SQLServerConfig();
            string strSQLObjName = "";
            string strSQLObjOwner = "";

            // After this swap, SQLServer1Config is always the source and SQLServer2Config the
            // destination, whatever the direction.
            if (m_bCopyFromObj1ToObj2)
            {
                SQLServer1Config = CompareDatabaseOptionDlg.GetSQLServer1Config();
                SQLServer2Config = CompareDatabaseOptionDlg.GetSQLServer2Config();
            }
            else
            {
                SQLServer1Config = CompareDatabaseOptionDlg.GetSQLServer2Config();
                SQLServer2Config = CompareDatabaseOptionDlg.GetSQLServer1Config();
            }

            if (m_bCopyFromObj1ToObj2)
            {
                // The name comes from the source object. The owner comes from the destination
                // object if it exists; otherwise it is the destination side's default owner from
                // ProjectDiffDlg when that is non-empty, else the source owner. For example, table
                // Orders with no obj2 and default owner "dbo" is copied as dbo.Orders.
                if (m_objsCompare.nObjectType == nObjTypeTable)
                {
                    sqldmoTypeLib._Table tObj1 = (sqldmoTypeLib._Table)m_objsCompare.obj1;
                    strSQLObjName = tObj1.Name;
                    if (m_objsCompare.obj2 != null)
                    {
                        sqldmoTypeLib._Table tObj2 = (sqldmoTypeLib._Table)m_objsCompare.obj2;
                        strSQLObjOwner = tObj2.Owner;
                    }
                    else
                    {
                        if (ProjectDiffDlg.strDefaultTableOwner2.Length > 0)
                            strSQLObjOwner = ProjectDiffDlg.strDefaultTableOwner2;
                        else
                            strSQLObjOwner = tObj1.Owner;
                    }
                }

                if (m_objsCompare.nObjectType == nObjTypeUDF)
                {
                    sqldmoTypeLib._UserDefinedFunction tObj1 = (sqldmoTypeLib._UserDefinedFunction)m_objsCompare.obj1;
                    strSQLObjName = tObj1.Name;
                    if (m_objsCompare.obj2 != null)
                    {
                        sqldmoTypeLib._UserDefinedFunction tObj2 = (sqldmoTypeLib._UserDefinedFunction)m_objsCompare.obj2;
                        strSQLObjOwner = tObj2.Owner;
                    }
                    else
                    {
                        if (ProjectDiffDlg.strDefaultUDFOwner2.Length > 0)
                            strSQLObjOwner = ProjectDiffDlg.strDefaultUDFOwner2;
                        else
                            strSQLObjOwner = tObj1.Owner;
                    }
                }

                if (m_objsCompare.nObjectType == nObjTypeView)
                {
                    sqldmoTypeLib._View tObj1 = (sqldmoTypeLib._View)m_objsCompare.obj1;
                    strSQLObjName = tObj1.Name;
                    if (m_objsCompare.obj2 != null)
                    {
                        sqldmoTypeLib._View tObj2 = (sqldmoTypeLib._View)m_objsCompare.obj2;
                        strSQLObjOwner = tObj2.Owner;
                    }
                    else
                    {
                        if (ProjectDiffDlg.strDefaultViewOwner2.Length > 0)
                            strSQLObjOwner = ProjectDiffDlg.strDefaultViewOwner2;
                        else
                            strSQLObjOwner = tObj1.Owner;
                    }
                }

                if (m_objsCompare.nObjectType == nObjTypeStoredProc)
                {
                    sqldmoTypeLib._StoredProcedure tObj1 = (sqldmoTypeLib._StoredProcedure)m_objsCompare.obj1;
                    strSQLObjName = tObj1.Name;
                    if (m_objsCompare.obj2 != null)
                    {
                        sqldmoTypeLib._StoredProcedure tObj2 = (sqldmoTypeLib._StoredProcedure)m_objsCompare.obj2;
                        strSQLObjOwner = tObj2.Owner;
                    }
                    else
                    {
                        if (ProjectDiffDlg.strDefaultStoredProcOwner2.Length > 0)
                            strSQLObjOwner = ProjectDiffDlg.strDefaultStoredProcOwner2;
                        else
                            strSQLObjOwner = tObj1.Owner;
                    }
                }

            }
            else
            {
                // Mirror of the branch above with roles swapped: obj2 is the source, and obj1 or
                // the side-1 defaults give the owner.
                if (m_objsCompare.nObjectType == nObjTypeTable)
                {
                    sqldmoTypeLib._Table tObj2 = (sqldmoTypeLib._Table)m_objsCompare.obj2;
                    strSQLObjName = tObj2.Name;
                    if (m_objsCompare.obj1 != null)
                    {
                        sqldmoTypeLib._Table tObj1 = (sqldmoTypeLib._Table)m_objsCompare.obj1;
                        strSQLObjOwner = tObj1.Owner;
                    }
                    else
                    {
                        if (ProjectDiffDlg.strDefaultTableOwner1.Length > 0)
                            strSQLObjOwner = ProjectDiffDlg.strDefaultTableOwner1;
                        else
                            strSQLObjOwner = tObj2.Owner;
                    }
                }

                if (m_objsCompare.nObjectType == nObjTypeUDF)
                {
                    sqldmoTypeLib._UserDefinedFunction tObj2 = (sqldmoTypeLib._UserDefinedFunction)m_objsCompare.obj2;
                    strSQLObjName = tObj2.Name;
                    if (m_objsCompare.obj1 != null)
                    {
                        sqldmoTypeLib._UserDefinedFunction tObj1 = (sqldmoTypeLib._UserDefinedFunction)m_objsCompare.obj1;
                        strSQLObjOwner = tObj1.Owner;
                    }
                    else
                    {
                        if (ProjectDiffDlg.strDefaultUDFOwner1.Length > 0)
                            strSQLObjOwner = ProjectDiffDlg.strDefaultUDFOwner1;
                        else
                            strSQLObjOwner = tObj2.Owner;
                    }
                }

                if (m_objsCompare.nObjectType == nObjTypeView)
                {
                    sqldmoTypeLib._View tObj2 = (sqldmoTypeLib._View)m_objsCompare.obj2;
                    strSQLObjName = tObj2.Name;
                    if (m_objsCompare.obj1 != null)
                    {
                        sqldmoTypeLib._View tObj1 = (sqldmoTypeLib._View)m_objsCompare.obj1;
                        strSQLObjOwner = tObj1.Owner;
                    }
                    else
                    {
                        if (ProjectDiffDlg.strDefaultViewOwner1.Length > 0)
                            strSQLObjOwner = ProjectDiffDlg.strDefaultViewOwner1;
                        else
                            strSQLObjOwner = tObj2.Owner;
                    }
                }

                if (m_objsCompare.nObjectType == nObjTypeStoredProc)
                {
                    sqldmoTypeLib._StoredProcedure tObj2 = (sqldmoTypeLib._StoredProcedure)m_objsCompare.obj2;
                    strSQLObjName = tObj2.Name;
                    if (m_objsCompare.obj1 != null)
                    {
                        sqldmoTypeLib._StoredProcedure tObj1 = (sqldmoTypeLib._StoredProcedure)m_objsCompare.obj1;
                        strSQLObjOwner = tObj1.Owner;
                    }
                    else
                    {
                        if (ProjectDiffDlg.strDefaultStoredProcOwner1.Length > 0)
                            strSQLObjOwner = ProjectDiffDlg.strDefaultStoredProcOwner1;
                        else
                            strSQLObjOwner = tObj2.Owner;
                    }
                }

            }
            
            // Begin sets a 0 to 100 range, which matches the percentages the package reports to
            // OnProgress.
            callback = status as BestCommonObj.IProgressCallback;
            callback.Begin(0, 100);
            // Mono's modal loop disables every window already open, also those of other threads,
            // so a message of this thread waits until the progress window is up.
            while (!((Form)status).Visible)
                Thread.Sleep(10);

            // The return value replaces whatever the sink stored. It is true when Execute and the
            // release finished without an exception, false after any caught one.
            m_bCopySQLObjSuccess = CopyTableUseDTS(SQLServer1Config, SQLServer2Config, strSQLObjName,
                strSQLObjOwner, m_bCopyStructOnly, m_objsCompare.nObjectType);
        }//proc. CopySQLObjThread()
        /// <summary>
        /// Forwards the compared pair and the outcome to the parent dialog. It is called from the
        /// sink's events and from the catch block of CopyTableUseDTS.
        /// </summary>
        public static void OnSyncProcessFinished(bool bSuccess, string strErr)
        {
            SyncGroupConfirmDlg dlgSyncGroup = (SyncGroupConfirmDlg)m_objParent;
            dlgSyncGroup.OnSyncThreadFinished(m_objsCompare, bSuccess, strErr);
        }

        /// <summary>
        /// Builds a package with one step bound to one transfer-objects task, runs it synchronously
        /// on the calling thread and releases it. Returns true only if no exception escaped Execute
        /// or the release.
        /// </summary>
        public bool CopyTableUseDTS(SQLServerConfig SourceServer, SQLServerConfig DestServer,
            string strSQLObjName, string strSQLObjOwner, bool bCopyStructOnly, int nObjType)
        {
            bool bResult = false;
            DTS.Package2Class objPkg = null;

            try
            {
                objPkg = new DTS.Package2Class();
                DTS.Step2 objStep = (DTS.Step2)objPkg.Steps.New();
                DTS.Task objTask = objPkg.Tasks.New("DTSTransferObjectsTask");
                DTS.TransferObjectsTask2 objTransferTableTask = (DTS.TransferObjectsTask2)objTask.CustomTask;

                objStep.Name = "Copy SQL object";
                // The step runs on the package's main thread, which is the thread calling Execute,
                // here the pool thread.
                objStep.ExecuteInMainThread = true;

                objTask.Name = "GenericPkgTask";
                objTransferTableTask.Name = "DTSTransferObjectsTask";

                objTransferTableTask.SourceServer = SourceServer.strServerName;
                objTransferTableTask.SourceDatabase = SourceServer.strDatabase;
                // Windows authentication uses a trusted connection; otherwise the stored login and
                // password are passed. The destination is set up the same way below.
                if (SourceServer.bUseWindowsAuthenticate)
                {
                    objTransferTableTask.SourceUseTrustedConnection = true;
                }
                else
                {
                    objTransferTableTask.SourceUseTrustedConnection = false;
                    objTransferTableTask.SourceLogin = SourceServer.strUserName;
                    objTransferTableTask.SourcePassword = SourceServer.strPassword;
                }

                objTransferTableTask.DestinationServer = DestServer.strServerName;
                objTransferTableTask.DestinationDatabase = DestServer.strDatabase;
                if (DestServer.bUseWindowsAuthenticate)
                {
                    objTransferTableTask.DestinationUseTrustedConnection = true;
                }
                else
                {
                    objTransferTableTask.DestinationUseTrustedConnection = false;
                    objTransferTableTask.DestinationLogin = DestServer.strUserName;
                    objTransferTableTask.DestinationPassword = DestServer.strPassword;
                }

                // Only objects added with AddObjectForTransfer are copied, always with their
                // schema. The destination object is dropped first, so an existing one is replaced.
                objTransferTableTask.CopyAllObjects = false;
                objTransferTableTask.IncludeDependencies = m_bCopyIncludeDependencies;
                objTransferTableTask.IncludeLogins = false;
                objTransferTableTask.IncludeUsers = false;
                objTransferTableTask.CopySchema = true;
                objTransferTableTask.DropDestinationObjectsFirst = true;

                if (bCopyStructOnly)
                    objTransferTableTask.CopyData = DTS.DTSTransfer_CopyDataOption.DTSTransfer_CopyDataOption_None;
                else
                    objTransferTableTask.CopyData = DTS.DTSTransfer_CopyDataOption.DTSTransfer_CopyDataOption_Replace;
                                
                // The DMO node type picks the matching DTS object type; an unmatched type leaves
                // the task with no object to transfer.
                if (nObjType == nObjTypeTable)
                    objTransferTableTask.AddObjectForTransfer(strSQLObjName, strSQLObjOwner, DTS.DTSSQLObjectType.DTSSQLObj_UserTable);

                if (nObjType == nObjTypeStoredProc)
                    objTransferTableTask.AddObjectForTransfer(strSQLObjName, strSQLObjOwner, DTS.DTSSQLObjectType.DTSSQLObj_StoredProcedure);

                if (nObjType == nObjTypeView)
                    objTransferTableTask.AddObjectForTransfer(strSQLObjName, strSQLObjOwner, DTS.DTSSQLObjectType.DTSSQLObj_View);

                if (nObjType == nObjTypeUDF)
                    objTransferTableTask.AddObjectForTransfer(strSQLObjName, strSQLObjOwner, DTS.DTSSQLObjectType.DTSSQLObj_UserDefinedFunction);

                // The step finds its task by name, so this must equal the custom task name set
                // above.
                objStep.TaskName = objTransferTableTask.Name;
                objPkg.Steps.Add((DTS.Step)objStep);
                objPkg.Tasks.Add(objTask);

                // With FailOnError a failing step makes Execute throw, so the failure reaches the
                // catch block below.
                objPkg.FailOnError = true;

                ////////////////////////////////////
                // Set up event sink for Transfer certain table with DTS.
                ////////////////////////////////////
                System.Runtime.InteropServices.UCOMIConnectionPointContainer cpContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)objPkg;
                System.Runtime.InteropServices.UCOMIConnectionPoint cPoint;
                // The connection point found with this GUID is advised with PackageEventsSink, so
                // the package's events reach the sink while Execute runs.
                System.Guid cPointGuid = new System.Guid("10020605-EB1C-11CF-AE6E-00AA004A34D5");

                // Find the Connection Point.
                cpContainer.FindConnectionPoint(ref cPointGuid, out cPoint);

                PackageEventsSink objPackageSink = new PackageEventsSink();

                int nCookie;
                cPoint.Advise(objPackageSink, out nCookie);

                // Blocks until the package finishes; OnStart, OnProgress, OnError and OnFinish
                // arrive during this call.
                objPkg.Execute();

                objTransferTableTask = null;
                objStep = null;
                objTask = null;
                // After an exception the catch block releases the package instead.
                objPkg.UnInitialize();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(objPkg);
                bResult = true;

            }//try
            catch (Exception err)
            {
                // A thread abort gets no message box, no event signal and no parent notification;
                // only the package is released.
                if (err.GetType() != typeof(System.Threading.ThreadAbortException))
                {
                    MessageBox.Show("Exception caught. Reason=" + err.Message);
                    bResult = false;
                    // Wakes whatever waits on the parent dialog's event, so a failed copy does not
                    // leave it blocked.
                    SyncGroupConfirmDlg.m_AutoResetEvent.Set();
                    // When no package event has ended the copy (the package could not even be
                    // created), the parent is told of the failure and the progress window ended
                    // here, as OnError does.
                    if (callback != null)
                    {
                        OnSyncProcessFinished(false, err.Message);
                        callback.End();
                        callback = null;
                    }
                }
                // Null when the package could not be created, in which case there is nothing to
                // release.
                if (objPkg != null)
                {
                    objPkg.UnInitialize();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objPkg);
                }
            }//err

            return bResult;

        }//func.CopyTableUseDTS

        /// <summary>
        /// Receives DTS package events during Execute and works only through the outer class's
        /// static fields plus its own error flag.
        /// </summary>
        public class PackageEventsSink : DTS.PackageEvents, DTS.IDTSStdObject
        {
            /// <summary>
            /// Records whether OnError has fired since the last OnStart, so later progress or
            /// finish events cannot mark the copy as successful.
            /// </summary>
            bool bErrDetected = false;
            public PackageEventsSink()
            {
            }

            /// <summary>
            /// Shows the error, marks failure and reports it to the parent, then ends the progress
            /// window. Any exception is swallowed, so none returns into the package; bCancel is
            /// left unchanged.
            /// </summary>
            public void OnError(string EventSource, int ErrorCode, string Source, string Description,
                string HelpFile, int HelpContext,
                string IDOfInterfaceWithError,
                ref bool bCancel)
            {
                try
                {
                    MessageBox.Show("Error detected in copying data! Reason=" + Description, m_strSQLObjName);
                    bErrDetected = true;

                    m_bCopySQLObjSuccess = false;
                    OnSyncProcessFinished(m_bCopySQLObjSuccess, Description);

                    if (callback != null)
                    {
                        callback.End();
                        callback = null;
                    }

                }//try
                catch (Exception)
                {
                }//err
            }//proc.OnError

            /// <summary>
            /// Clears both flags at the start of each step, so the outcome depends only on events
            /// after this one.
            /// </summary>
            public void OnStart(string strStepName)
            {
                m_bCopySQLObjSuccess = false;
                bErrDetected = false;
            }//proc. OnStart

            /// <summary>
            /// nPercentage follows the 0 to 100 range set by Begin. Each progress event counts as
            /// success until an error has been seen.
            /// </summary>
            public void OnProgress(string EventSource, string ProgressDescription, int nPercentage,
                int nCountLow, int nCountHigh)
            {

                if (callback != null)
                {
                    callback.StepTo(nPercentage);
                    callback.SetText(ProgressDescription);
                }

                if (!bErrDetected)
                    m_bCopySQLObjSuccess = true;

            }//proc. OnProgress

            /// <summary>
            /// Reports the final outcome. After an earlier OnError the parent is told again, with
            /// false and an empty message, but End is skipped because the callback is already null.
            /// </summary>
            public void OnFinish(string EventSource)
            {
                try
                {
                    if (bErrDetected)
                    {
                        m_bCopySQLObjSuccess = false;
                    }
                    else
                    {
                        m_bCopySQLObjSuccess = true;
                    }
                    OnSyncProcessFinished(m_bCopySQLObjSuccess, "");

                    if (callback != null)
                    {
                        callback.End();
                        callback = null;
                    }

                }//try
                catch (Exception err)
                {
                    if (err.GetType() != typeof(System.Threading.ThreadAbortException))
                    {
                        MessageBox.Show("Exception caught in OnFinish(). Reason=" + err.Message);
                    }
                }//err

            }//proc. OnFinish

            /// <summary>
            /// Leaves bCancel unchanged, so the package is never asked to cancel.
            /// </summary>
            public void OnQueryCancel(string str, ref bool bCancel)
            {
            }//proc. OnQueryCancel

        }//class.PackageEventsSink

    }//class
}//namespace
