/*
 * Shows the compare rows the user picked, lets them choose which server to copy from, and then
 * copies tables, user-defined functions, views and stored procedures to the other server. Each
 * copy is started through SQLObjSyncProcess and gated by the static AutoResetEvent. Each wait is
 * released when OnSyncThreadFinished marks the row and calls Set, so copies start one after
 * another. Each row's result is written into the list, optionally logged to a text file, and on
 * success reported back to the parent ProjectDiffDlg. Two small holder classes for table column
 * and row data follow the dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using BestCommonObj;
using sqldmoTypeLib;

namespace SQLDBCompare
{
	/// <summary>
	/// Summary description for SyncGroupConfirmDlg.
	/// </summary>
	/// 
	public class SyncGroupConfirmDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewObjects;
		private System.Windows.Forms.ColumnHeader colObj1Hdr;
		private System.Windows.Forms.ColumnHeader colObj2Hdr;
		private System.Windows.Forms.ColumnHeader colObjType;
		private System.Windows.Forms.ColumnHeader colStatusHdr;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioBtnServer1;
		private System.Windows.Forms.RadioButton radioBtnServer2;
		private System.Windows.Forms.Button btnSync;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox checkBoxIncludeDependency;
		/// <summary>
		/// Static, so all instances share one gate, and each constructor replaces it with a new
		/// signaled event. Every sync loop waits on it before starting a copy, and in this class
		/// only OnSyncThreadFinished sets it.
		/// </summary>
		public static	AutoResetEvent m_AutoResetEvent = null; 

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private object m_objParent = null;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True means obj1 is the source and the copy goes from server 1 to server 2. False means
		/// the reverse.
		/// </summary>
		public bool		m_bCopyFromObj1ToObj2	 = true;
		public bool		m_bCopyTableStructOnly	 = false;
		public bool		m_bIncludeAllDependencies = false;

		private string m_strServer1 = "";
		private string m_strServer2 = "";
		private TextLogging m_log = null;
		/// <summary>
		/// Counts rows whose copy failed or had no source object. If it is still zero after
		/// btnSync_Click, the dialog closes with OK.
		/// </summary>
		private int	m_nErrorCount	=	0;
		/// <summary>
		/// These four counters are filled by LoadSyncObjects and decide which sync phases
		/// btnSync_Click runs. They are summed for the window title.
		/// </summary>
		private int	m_nTableCount		= 0;
		private int	m_nStoredProcCount	= 0;
		private int	m_nViewCount		= 0;
		private int	m_nUDFCount			= 0;

		public SyncGroupConfirmDlg(object parent, ListView.SelectedListViewItemCollection items, 
			string strServer1, string strServer2)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_objParent = parent;
			m_strServer1 = strServer1;
			m_strServer2 = strServer2;

			// Load form resources
			radioBtnServer1.Text	= strServer1;
			radioBtnServer2.Text	= strServer2;
			// The server names go into the column headers so each name column shows which server
			// it belongs to.
			colObj1Hdr.Text			= "SQL Object 1 (on " + strServer1 + ")";
			colObj2Hdr.Text			= "SQL Object 2 (on " + strServer2 + ")";
			radioBtnServer1.Text	= "From " + strServer1 + " to " + strServer2 + "?";
			radioBtnServer2.Text	= "From " + strServer2 + " to " + strServer1 + "?";
			radioBtnServer1.Checked = true;
			// The status column stays hidden until a sync starts. btnSync_Click adds it back.
			listViewObjects.Columns.Remove(colStatusHdr);
			m_bCopyFromObj1ToObj2 = true;
 
			// Load the sync'ed items into ListView Control
			LoadSyncObjects(items);
			// Only the four supported object types are counted. For example, 2 tables and 1 view
			// give "(3 items)", one object gives "(1 item)", and none gives "(0 item)" with the
			// Synchronize button disabled.
			int nTotalItems = m_nTableCount + m_nViewCount + m_nStoredProcCount + m_nUDFCount;
			if(nTotalItems == 0)
				btnSync.Enabled = false;
			string strWindowTitle = "Synchronize Confirmation Dialog (" + nTotalItems.ToString() + " items)";
			if(nTotalItems <= 1)
				strWindowTitle = "Synchronize Confirmation Dialog (" + nTotalItems.ToString() + " item)";
			this.Text = strWindowTitle;

			// For Table & Foreign Key Relation checking
			m_AutoResetEvent = new AutoResetEvent(true);

			// Open Log file if needed
			if(LoggConfigDlg.IsLoggingEnabled())
			{
				// The log exists only when logging is enabled. Every later logging call checks
				// m_log for null, and Cancel or Closing closes it.
				m_log = new TextLogging(LoggConfigDlg.GetLogFileName());
				m_log.SetLogStatus(true);
			}
		}

		private void LoadSyncObjects(ListView.SelectedListViewItemCollection items)
		{
			m_nTableCount = 0;
			int nObj1Counter = 0;
			int nObj2Counter = 0;
			for(int i = 0; i < items.Count; i++)
			{
				ListViewItem item = items[i];
				// Every selected row's Tag must hold a CompareObjects, or this cast throws.
				CompareObjects cmpObj = (CompareObjects)item.Tag;
				if(cmpObj.obj1 != null)
					nObj1Counter++;
				if(cmpObj.obj2 != null)
					nObj2Counter++;
				// Rows of type NONE are counted for direction but are neither listed nor synced.
				if(cmpObj.nObjectType != (int)NodeType.NODE_TYPE_NONE)
				{
					// Subitems 1 and 2 of the caller's row hold the object names and their
					// comparison colors, which are copied to the new row.
					Color 	 bkgObj1Color = item.SubItems[1].BackColor;
					Color 	 bkgObj2Color = item.SubItems[2].BackColor;
					string strObjType = GetNodeTypeString(cmpObj.nObjectType);
					if(cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_TABLE)
						m_nTableCount++;
					if(cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_USER_DEF_FUNC)
						m_nUDFCount++;
					if(cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_VIEW)
						m_nViewCount++;
					if(cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_STORED_PROC)
						m_nStoredProcCount++;
					ListViewItem newItem = new ListViewItem( strObjType );
					// Without this the row style would override the per-column back colors set
					// below.
					newItem.UseItemStyleForSubItems = false;
					ListViewItem.ListViewSubItem obj1SubItem = new ListViewItem.ListViewSubItem();
					obj1SubItem.Text = item.SubItems[1].Text;
					obj1SubItem.BackColor = bkgObj1Color;
					newItem.SubItems.Add(obj1SubItem);
					ListViewItem.ListViewSubItem obj2SubItem = new ListViewItem.ListViewSubItem();
					obj2SubItem.Text = item.SubItems[2].Text;
					obj2SubItem.BackColor = bkgObj2Color;
					newItem.SubItems.Add(obj2SubItem);
					// The sync loops and MarkSyncStatus find the object through this Tag.
					newItem.Tag = cmpObj;
					listViewObjects.Items.Add(newItem);
				}
			}
			// No selected row has an object on server 1, so only copying from server 2 is
			// possible. Its radio button is hidden and the direction is forced.
			if(nObj1Counter == 0)
			{
				radioBtnServer1.Visible = false;
				radioBtnServer2.Checked = true;
				m_bCopyFromObj1ToObj2 = false;
			}
			// Runs after the block above, so if neither side has any object the direction ends as
			// server 1 to server 2.
			if(nObj2Counter == 0)
			{
				radioBtnServer2.Visible = false;
				radioBtnServer1.Checked = true;
				m_bCopyFromObj1ToObj2 = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SyncGroupConfirmDlg));
			this.listViewObjects = new System.Windows.Forms.ListView();
			this.colObjType = new System.Windows.Forms.ColumnHeader();
			this.colObj1Hdr = new System.Windows.Forms.ColumnHeader();
			this.colObj2Hdr = new System.Windows.Forms.ColumnHeader();
			this.colStatusHdr = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.radioBtnServer1 = new System.Windows.Forms.RadioButton();
			this.radioBtnServer2 = new System.Windows.Forms.RadioButton();
			this.btnSync = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.checkBoxIncludeDependency = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// listViewObjects
			// 
			this.listViewObjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colObjType,
																							  this.colObj1Hdr,
																							  this.colObj2Hdr,
																							  this.colStatusHdr});
			this.listViewObjects.Dock = System.Windows.Forms.DockStyle.Top;
			this.listViewObjects.FullRowSelect = true;
			this.listViewObjects.GridLines = true;
			this.listViewObjects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewObjects.HideSelection = false;
			this.listViewObjects.Location = new System.Drawing.Point(0, 0);
			this.listViewObjects.MultiSelect = false;
			this.listViewObjects.Name = "listViewObjects";
			this.listViewObjects.Size = new System.Drawing.Size(672, 272);
			this.listViewObjects.TabIndex = 0;
			this.listViewObjects.View = System.Windows.Forms.View.Details;
			// 
			// colObjType
			// 
			this.colObjType.Text = "Object Type";
			this.colObjType.Width = 83;
			// 
			// colObj1Hdr
			// 
			this.colObj1Hdr.Text = "SQL Object 1";
			this.colObj1Hdr.Width = 150;
			// 
			// colObj2Hdr
			// 
			this.colObj2Hdr.Text = "SQL Object 2";
			this.colObj2Hdr.Width = 150;
			// 
			// colStatusHdr
			// 
			this.colStatusHdr.Text = "Complete Status";
			this.colStatusHdr.Width = 277;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 280);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(608, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Copy Above objects from ";
			// 
			// radioBtnServer1
			// 
			this.radioBtnServer1.Location = new System.Drawing.Point(24, 304);
			this.radioBtnServer1.Name = "radioBtnServer1";
			this.radioBtnServer1.Size = new System.Drawing.Size(616, 16);
			this.radioBtnServer1.TabIndex = 1;
			this.radioBtnServer1.Text = "Server1";
			this.radioBtnServer1.CheckedChanged += new System.EventHandler(this.radioBtnServer1_CheckedChanged);
			// 
			// radioBtnServer2
			// 
			this.radioBtnServer2.Location = new System.Drawing.Point(24, 328);
			this.radioBtnServer2.Name = "radioBtnServer2";
			this.radioBtnServer2.Size = new System.Drawing.Size(616, 16);
			this.radioBtnServer2.TabIndex = 2;
			this.radioBtnServer2.Text = "Server2";
			this.radioBtnServer2.CheckedChanged += new System.EventHandler(this.radioBtnServer2_CheckedChanged);
			// 
			// btnSync
			// 
			this.btnSync.Location = new System.Drawing.Point(464, 368);
			this.btnSync.Name = "btnSync";
			this.btnSync.TabIndex = 4;
			this.btnSync.Text = "Synchronize";
			this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(544, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Close";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// checkBoxIncludeDependency
			// 
			this.checkBoxIncludeDependency.Location = new System.Drawing.Point(24, 352);
			this.checkBoxIncludeDependency.Name = "checkBoxIncludeDependency";
			this.checkBoxIncludeDependency.Size = new System.Drawing.Size(256, 16);
			this.checkBoxIncludeDependency.TabIndex = 3;
			this.checkBoxIncludeDependency.Text = "Include Dependencies";
			// 
			// SyncGroupConfirmDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 397);
			this.Controls.Add(this.checkBoxIncludeDependency);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSync);
			this.Controls.Add(this.radioBtnServer2);
			this.Controls.Add(this.radioBtnServer1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listViewObjects);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SyncGroupConfirmDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Multiple Synchronize Confirmation Dialog";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SyncGroupConfirmDlg_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSync_Click(object sender, System.EventArgs e)
		{
			
			// Runs on every click, before any option or copy.
			CompareDatabaseOptionDlg.PopUpLicenseInfoWindow();
			// The status column is added back only once, so a second click does not add it again.
			if(!listViewObjects.Columns.Contains(colStatusHdr))
				listViewObjects.Columns.Add(colStatusHdr);
 
			m_bIncludeAllDependencies = checkBoxIncludeDependency.Checked;
			// Table copy options are asked for only when tables are listed. Cancelling returns
			// with the button still enabled and nothing copied.
			if(m_nTableCount > 0)
			{
				CopyTableOptionDlg dlg = new CopyTableOptionDlg(true);
				if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					m_bCopyTableStructOnly = dlg.m_bCopyTableStructOnly;
				}
				else
					return;
			}

			// Stays disabled after the sync, so the same set cannot be run twice from this dialog.
			btnSync.Enabled = false;

			// Copy (Sync) Table objects
			if(m_nTableCount > 0)
				SyncTableObjects();
			// Copy (Sync) UDF objects
			if(m_nUDFCount > 0)
				SyncUDFObjects();
			// Copy (Sync) Views
			if(m_nViewCount > 0)
				SyncViewObjects();
			// Copy (Sync) Stored Procs
			if(m_nStoredProcCount > 0)
				SyncStoredProcObjects();

			// If no error, close the window automatically
			if(m_nErrorCount == 0)
				this.DialogResult = DialogResult.OK;
		}

		// Copy(Sync) Table Objects. Since Table Objects can be tied to Foreign Key Relation, 
		// this copying (synchronization) is done in two stages.
		// (1) Copy all individual tables that don't have any FK 
		// (2) Copy all tables that have FKs. The other tables will exist by this time, so FK references can succeed

		private void SyncTableObjects()
		{
			// The first pass copies tables without foreign keys, and the second copies those with
			// them. Each table is started in exactly one pass, chosen by HasForeignKeyLink on the
			// source table.
			try
			{
				// First sync individual table - Those object that doesn't have any Foreign Key links
				for(int i = 0; i < this.listViewObjects.Items.Count; i ++)
				{
					ListViewItem item = this.listViewObjects.Items[i];
					CompareObjects cmpObj = (CompareObjects)item.Tag;
					if( cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_TABLE )
					{
						if(m_bCopyFromObj1ToObj2)
						{
							// The chosen source side has no object, so there is nothing to copy.
							// The row is marked failed and counted.
							if(cmpObj.obj1 == null) 
							{
								MarkSyncFinished(item, false);
								m_nErrorCount++;
								continue;
							}
						}
						else
						{
							if(cmpObj.obj2 == null) 
							{
								MarkSyncFinished(item, false);
								m_nErrorCount++;
								continue;
							}
						}

						_Table tbl;
						if(m_bCopyFromObj1ToObj2)
							tbl = (_Table)cmpObj.obj1;
						else
							tbl = (_Table)cmpObj.obj2;
						if(!HasForeignKeyLink(tbl))
						{
							// Blocks this thread until the previous copy's OnSyncThreadFinished
							// calls Set, or until 1000*3600*4 ms = 14,400,000 ms (4 hours) pass.
							// The return value is not checked, so the copy starts even after a
							// timeout.
							m_AutoResetEvent.WaitOne(1000*3600*4);	
							SQLObjSyncProcess syncProc = new SQLObjSyncProcess(this, this.m_strServer1, this.m_strServer2, cmpObj, this.m_bCopyFromObj1ToObj2);
							syncProc.SetCopyIncludeDependencies(this.m_bIncludeAllDependencies);
							// The structure-only choice from CopyTableOptionDlg is passed to every
							// copy, and stays false if no tables were listed.
							syncProc.m_bCopyStructOnly = this.m_bCopyTableStructOnly;
							syncProc.StartSyncSQLObj();
						}
					}
				}
				// Then sync the tables - Those object that has Foreign Key links
				for(int i = 0; i < this.listViewObjects.Items.Count; i ++)
				{
					ListViewItem item = this.listViewObjects.Items[i];
					CompareObjects cmpObj = (CompareObjects)item.Tag;
					if( cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_TABLE )
					{
						if(m_bCopyFromObj1ToObj2)
						{
							// A missing source was already counted as an error in the first pass,
							// so it is only marked here.
							if(cmpObj.obj1 == null) 
							{
								MarkSyncFinished(item, false);
								continue;
							}
						}
						else
						{
							if(cmpObj.obj2 == null) 
							{
								MarkSyncFinished(item, false);
								continue;
							}
						}
			
						_Table tbl;
						if(m_bCopyFromObj1ToObj2)
							tbl = (_Table)cmpObj.obj1;
						else
							tbl = (_Table)cmpObj.obj2;
						if(HasForeignKeyLink(tbl))
						{
							m_AutoResetEvent.WaitOne(1000*3600*4);	
							SQLObjSyncProcess syncProc = new SQLObjSyncProcess(this, this.m_strServer1, this.m_strServer2, cmpObj, this.m_bCopyFromObj1ToObj2);
							syncProc.SetCopyIncludeDependencies(this.m_bIncludeAllDependencies);
							syncProc.m_bCopyStructOnly = this.m_bCopyTableStructOnly;
							syncProc.StartSyncSQLObj();

						}
					}
				}
			}
			catch(System.Exception excpt)
			{
				// An exception ends the rest of this phase after a message box. It does not raise
				// m_nErrorCount.
				MessageBox.Show("Exception in SyncTableObjects(). Reason=" + excpt.Message);
			}
		}

		private bool HasForeignKeyLink(_Table tbl)
		{
			bool bRet = false;
			// SQL-DMO collections are 1-based, so the loop runs from 1 to Count inclusive.
			sqldmoTypeLib.Keys tblKeys = tbl.Keys;
			for(int k = 1; k <= tblKeys.Count; k ++)
			{
				_Key key = (_Key)tblKeys.Item(k);
				// A key counts as a foreign key only when both the referenced table and the
				// referenced key are non-empty. The first such key ends the search.
				if(key.ReferencedTable != null && key.ReferencedTable.Length > 0
					&& key.ReferencedKey != null && key.ReferencedKey.Length > 0)
				{
					bRet = true;
					break;
				}
			}
			return bRet;
		}

		private void SyncViewObjects()
		{
			try
			{
				// Views are handled like UDFs and stored procedures: a single pass, one gated copy
				// per row.
				for(int i = 0; i < this.listViewObjects.Items.Count; i ++)
				{
					ListViewItem item = this.listViewObjects.Items[i];
					CompareObjects cmpObj = (CompareObjects)item.Tag;
					if( cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_VIEW )
					{
						if(m_bCopyFromObj1ToObj2)
						{
							if(cmpObj.obj1 == null) 
							{
								MarkSyncFinished(item, false);
								m_nErrorCount++;
								continue;
							}
						}
						else
						{
							if(cmpObj.obj2 == null) 
							{
								MarkSyncFinished(item, false);
								m_nErrorCount++;
								continue;
							}
						}
			
						m_AutoResetEvent.WaitOne(1000*3600*4);	
						SQLObjSyncProcess syncProc = new SQLObjSyncProcess(this, this.m_strServer1, this.m_strServer2, cmpObj, this.m_bCopyFromObj1ToObj2);
						syncProc.SetCopyIncludeDependencies(this.m_bIncludeAllDependencies);
						syncProc.m_bCopyStructOnly = this.m_bCopyTableStructOnly;
						syncProc.StartSyncSQLObj();
					}
				}
			}
			catch(System.Exception excpt)
			{
				MessageBox.Show("Exception caught in SyncViewObjects(). Reason=" + excpt.Message);
			}
		}

		private void SyncStoredProcObjects()
		{
			try
			{
				for(int i = 0; i < this.listViewObjects.Items.Count; i ++)
				{
					ListViewItem item = this.listViewObjects.Items[i];

					CompareObjects cmpObj = (CompareObjects)item.Tag;
					if( cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_STORED_PROC )
					{
						if(m_bCopyFromObj1ToObj2)
						{
							if(cmpObj.obj1 == null) 
							{
								MarkSyncFinished(item, false);
								m_nErrorCount++;
								continue;
							}
						}
						else
						{
							if(cmpObj.obj2 == null) 
							{
								MarkSyncFinished(item, false);
								m_nErrorCount++;
								continue;
							}
						}
			
						m_AutoResetEvent.WaitOne(1000*3600*4);	
						SQLObjSyncProcess syncProc = new SQLObjSyncProcess(this, this.m_strServer1, this.m_strServer2, cmpObj, this.m_bCopyFromObj1ToObj2);
						syncProc.SetCopyIncludeDependencies(this.m_bIncludeAllDependencies);
						syncProc.m_bCopyStructOnly = this.m_bCopyTableStructOnly;
						syncProc.StartSyncSQLObj();
					}
				}
			}
			catch(System.Exception excpt)
			{
				MessageBox.Show("Exception in SyncStoredProcObjects(). Reason=" + excpt.Message);
			}
		}
		private void SyncUDFObjects()
		{
			try
			{
				for(int i = 0; i < this.listViewObjects.Items.Count; i ++)
				{
					ListViewItem item = this.listViewObjects.Items[i];

					CompareObjects cmpObj = (CompareObjects)item.Tag;
					if( cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_USER_DEF_FUNC )
					{
						if(m_bCopyFromObj1ToObj2)
						{
							if(cmpObj.obj1 == null) 
							{
								MarkSyncFinished(item, false);
								m_nErrorCount++;
								continue;
							}
						}
						else
						{
							if(cmpObj.obj2 == null) 
							{
								MarkSyncFinished(item, false);
								m_nErrorCount++;
								continue;
							}
						}
			
						m_AutoResetEvent.WaitOne(1000*3600*4);	
						SQLObjSyncProcess syncProc = new SQLObjSyncProcess(this, this.m_strServer1, this.m_strServer2, cmpObj, this.m_bCopyFromObj1ToObj2);
						syncProc.SetCopyIncludeDependencies(this.m_bIncludeAllDependencies);
						syncProc.m_bCopyStructOnly = this.m_bCopyTableStructOnly;
						syncProc.StartSyncSQLObj();
					}
				}
			}
			catch(System.Exception excpt)
			{
				MessageBox.Show("Exception caught in SynUDFObjects(). Reason=" + excpt.Message);
			}
		}
	
		private void MarkSyncStatus(CompareObjects compObj1, bool bSuccess, string strMsg)
		{
			try
			{
				for(int i = 0; i < this.listViewObjects.Items.Count; i ++)
				{
					ListViewItem item = this.listViewObjects.Items[i];
					CompareObjects cmpObj = (CompareObjects)item.Tag;
					// A row matches when its type is the same and both obj1 and obj2 compare equal
					// with ==. Only the first match is updated.
					if(compObj1.nObjectType == cmpObj.nObjectType
						&& compObj1.obj1 == cmpObj.obj1 && compObj1.obj2 == cmpObj.obj2)
					{
						this.listViewObjects.BeginUpdate();

						// The source name is taken from the column that matches the current
						// direction.
						string strCopyFrom = "";
						if(this.m_bCopyFromObj1ToObj2)
							strCopyFrom = item.SubItems[1].Text;
						else
							strCopyFrom = item.SubItems[2].Text;

						string strObjType = GetNodeTypeString(compObj1.nObjectType);
						// Both name columns are rebuilt with the source name and the plain window
						// color, which removes the comparison coloring.
						ListViewItem.ListViewSubItem obj1SubItem = new ListViewItem.ListViewSubItem();
						obj1SubItem.Text = strCopyFrom;
						obj1SubItem.BackColor = SystemColors.Window;
						ListViewItem.ListViewSubItem obj2SubItem = new ListViewItem.ListViewSubItem();
						obj2SubItem.Text = strCopyFrom;
						obj2SubItem.BackColor = SystemColors.Window;
						ListViewItem.ListViewSubItem statusSubItem = new ListViewItem.ListViewSubItem();
						if(bSuccess)
						{
							statusSubItem.Text = "Successfully Copied";
							statusSubItem.BackColor = Color.LightGreen;
							if(m_log != null)
							{
								string strMessage = strObjType + " " + strCopyFrom + " has succesfully copied";
								// The log text takes the direction from the radio button, not from
								// m_bCopyFromObj1ToObj2.
								if(this.radioBtnServer1.Checked)
									strMessage += (" From " + m_strServer1 + " to " + m_strServer2 + ".");
								else
									strMessage += (" From " + m_strServer2 + " to " + m_strServer1 + ".");
								m_log.LogMessage(strMessage);
							}
						}
						else
						{
							statusSubItem.Text = strMsg;
							statusSubItem.BackColor = Color.Pink;
							if(m_log != null)
							{
								string strMessage = "Copy " + strObjType + " " + strCopyFrom;
								if(this.radioBtnServer1.Checked)
									strMessage += (" From " + m_strServer1 + " to " + m_strServer2 + " failed. Reason=" + strMsg);
								else
									strMessage += (" From " + m_strServer2 + " to " + m_strServer1 + " failed. Reason=" + strMsg);
								m_log.LogMessage(strMessage);
							}
						}
						// Clear also removes the item's own first column, which is why Text is set
						// again after the new subitems are added. The status ends up in the fourth
						// column.
						item.SubItems.Clear();
						item.SubItems.Add(obj1SubItem);
						item.SubItems.Add(obj2SubItem);
						item.SubItems.Add(statusSubItem);
						item.Text = GetNodeTypeString(compObj1.nObjectType);
						this.listViewObjects.EndUpdate();

						// Only successful copies are reported to the parent.
						if(bSuccess)
							this.UpdateParentCompareResult(compObj1);
						break;
					}
				}
			}
			catch(System.Exception excpt)
			{
				MessageBox.Show("Exception caught in MarkSyncStatus(). Reason=" + excpt.Message, "Error");
			}
		}

		/// <summary>
		/// Used by the sync loops for rows that never reach a copy. Unlike MarkSyncStatus, it
		/// appends a status column instead of rebuilding the row.
		/// </summary>
		private void MarkSyncFinished(ListViewItem item, bool bSuccess)
		{
			CompareObjects cmpObj = (CompareObjects)item.Tag;
			string strObjType = GetNodeTypeString(cmpObj.nObjectType);
			string strCopyFrom = "";
			if(this.m_bCopyFromObj1ToObj2)
				strCopyFrom = item.SubItems[1].Text;
			else
				strCopyFrom = item.SubItems[2].Text;
			ListViewItem.ListViewSubItem statusSubItem;


			if(bSuccess)
			{
				statusSubItem = new ListViewItem.ListViewSubItem();
				statusSubItem.Text = "Successfully Copied";
				statusSubItem.BackColor = Color.LightGreen;
				item.SubItems.Add(statusSubItem);

				ListViewItem.ListViewSubItem obj1SubItem = item.SubItems[1];
				ListViewItem.ListViewSubItem obj2SubItem = item.SubItems[2];
				listViewObjects.BeginUpdate();
				// On success the target name column takes the source name in place.
				if(this.m_bCopyFromObj1ToObj2)
					obj2SubItem.Text = obj1SubItem.Text;
				else
					obj1SubItem.Text = obj2SubItem.Text;
				obj1SubItem.BackColor = SystemColors.Window;
				obj2SubItem.BackColor = SystemColors.Window;
				listViewObjects.EndUpdate();
				if(m_log != null)
				{
					string strMessage = strObjType + " " + strCopyFrom + " has succesfully copied";
					if(this.radioBtnServer1.Checked)
						strMessage += (" From " + m_strServer1 + " to " + m_strServer2 + ".");
					else
						strMessage += (" From " + m_strServer2 + " to " + m_strServer1 + ".");
					m_log.LogMessage(strMessage);
				}
				UpdateParentCompareResult(cmpObj);
			}
			else
			{
				statusSubItem = new ListViewItem.ListViewSubItem();
				statusSubItem.Text = "Synchronizing Failed";
				statusSubItem.BackColor = Color.Pink;
				item.SubItems.Add(statusSubItem);
				if(m_log != null)
				{
					string strMessage = "Copy " + strObjType + " " + strCopyFrom;
					if(this.radioBtnServer1.Checked)
						strMessage += (" From " + m_strServer1 + " to " + m_strServer2 + " failed.");
					else
						strMessage += (" From " + m_strServer2 + " to " + m_strServer1 + " failed.");
					m_log.LogMessage(strMessage);
				}
			}
		}

		private void UpdateParentCompareResult(CompareObjects cmpObj)
		{
			// m_objParent must be a ProjectDiffDlg, or this cast throws.
			ProjectDiffDlg parentDlg = (ProjectDiffDlg)m_objParent;
			parentDlg.UpdateProcessedCompareResult(cmpObj, m_bCopyFromObj1ToObj2);
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if(m_log != null)
			{
				// m_log is set to null so that the Closing handler, which runs as the dialog
				// closes, does not close it again.
				m_log.Close(); m_log = null;
			}

			this.DialogResult = DialogResult.Cancel;
		}

		private void radioBtnServer1_CheckedChanged(object sender, System.EventArgs e)
		{
			// A hidden button never selects its direction. Both handlers run when the checked
			// button changes, and each writes the same consistent value.
			if(this.radioBtnServer1.Visible && this.radioBtnServer1.Checked == true)
				this.m_bCopyFromObj1ToObj2 = true;
			else
				this.m_bCopyFromObj1ToObj2 = false;
		}

		private void radioBtnServer2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioBtnServer2.Visible && this.radioBtnServer2.Checked == true)
				this.m_bCopyFromObj1ToObj2 = false;
			else
				this.m_bCopyFromObj1ToObj2 = true;
		}
	
		/// <summary>
		/// Order matters here. The row is marked and a failure counted before Set releases the next
		/// waiting copy, and the 500 ms pause runs before that release.
		/// </summary>
		public void OnSyncThreadFinished(CompareObjects cmpObj, bool bSuccess, string strErr)
		{
			this.MarkSyncStatus(cmpObj, bSuccess, strErr);
			if(!bSuccess)
			{
				m_nErrorCount ++;
			}
			System.Threading.Thread.Sleep(500);
			// Releases exactly one waiting sync loop. If none is waiting, the event stays signaled
			// and the next WaitOne returns at once.
			m_AutoResetEvent.Set();
		}

		private string GetNodeTypeString(int nNodeType)
		{
			// Each check is independent, and any type outside the four listed returns "Not
			// Defined".
			string strRet = "Not Defined";
			if (  nNodeType == (int)NodeType.NODE_DATABASE_TABLE )
				strRet = "Table";
			if (  nNodeType == (int)NodeType.NODE_DATABASE_STORED_PROC )
				strRet = "Stored Procedure";
			if (  nNodeType == (int)NodeType.NODE_DATABASE_USER_DEF_FUNC )
				strRet = "User Defined Function";
			if (  nNodeType == (int)NodeType.NODE_DATABASE_VIEW )
				strRet = "View";
			return strRet;
		}

		private void SyncGroupConfirmDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Covers every way the dialog closes, including the automatic OK after an error-free
			// sync.
			if(m_log != null)
			{
				m_log.Close(); m_log = null;
			}
		}

	}


	// Declaration of data structures to store rows of tables
	public class TableColumnObj
	{
		/// <summary>
		/// The column's header text, type code and value as a string. They start empty or zero.
		/// </summary>
		public string	strColHeader;
		public int		nDataType;
		public string	strValue;

		public TableColumnObj()
		{
			strColHeader = "";
			nDataType	= 0;
			strValue	= "";
		}
	}

	public class TableRowObj
	{
		/// <summary>
		/// The row as a string and as an object. They start empty and null.
		/// </summary>
		public	string	strRow;
		public	object	objRow;
	

		public TableRowObj()
		{
			strRow	= "";
			objRow	= null;
		}
	}


}
