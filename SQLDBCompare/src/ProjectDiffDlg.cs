using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using BestCommonObj;

namespace SQLDBCompare
{
	/// <summary>
	/// The project diff window: the compared pairs of one or all object kinds of the two databases,
	/// matched by name. Only-in-1 objects are marked deleted, only-in-2 objects added and differing
	/// pairs changed, in the colours of the diff legend. A selected pair shows its difference, and
	/// the selected rows can be synchronized.
	/// </summary>
	public class ProjectDiffDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewDiff;
		private System.Windows.Forms.ColumnHeader colObjType;
		private System.Windows.Forms.ColumnHeader colObj1Hdr;
		private System.Windows.Forms.ColumnHeader colObj2Hdr;
		private System.Windows.Forms.ColumnHeader colResultHdr;
		private System.Windows.Forms.ColumnHeader colRecords1Hdr;
		private System.Windows.Forms.ColumnHeader colRecords2Hdr;
		private System.Windows.Forms.StatusBar statusBarDiff;
		private System.Windows.Forms.Button btnShowDiff;
		private System.Windows.Forms.Button btnSync;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Owners used for a copied object that does not exist yet on the destination side; empty
		/// means the source object's owner.
		/// </summary>
		public static string strDefaultTableOwner1 = "";
		public static string strDefaultTableOwner2 = "";
		public static string strDefaultViewOwner1 = "";
		public static string strDefaultViewOwner2 = "";
		public static string strDefaultStoredProcOwner1 = "";
		public static string strDefaultStoredProcOwner2 = "";
		public static string strDefaultUDFOwner1 = "";
		public static string strDefaultUDFOwner2 = "";

		/// <summary>
		/// The ProjectType of the comparison: one object kind, or SQL_ALL for the whole database.
		/// </summary>
		public int m_nProjectType = (int)ProjectType.SQL_NONE;

		private CompareDatabaseOptionDlg m_parentDlg = null;
		private string m_strLabel1 = "";
		private string m_strLabel2 = "";
		private bool m_bIsDisplayTable = false;
		private int m_nSameCount = 0;
		private int m_nChangedCount = 0;
		private int m_nOnlyIn1Count = 0;
		private int m_nOnlyIn2Count = 0;

		private static Color m_colorDeleted = Color.FromArgb(255, 187, 187);
		private static Color m_colorChanged = Color.FromArgb(255, 255, 187);
		private static Color m_colorAdded = Color.FromArgb(187, 255, 187);

		/// <summary>
		/// The labels are the server names, or the database names when both servers have the same
		/// name. bIsDisplayTable adds the record count columns for tables.
		/// </summary>
		public ProjectDiffDlg(CompareDatabaseOptionDlg parent, string strLabel1, string strLabel2, bool bIsDisplayTable)
		{
			InitializeComponent();
			m_parentDlg = parent;
			m_strLabel1 = strLabel1;
			m_strLabel2 = strLabel2;
			m_bIsDisplayTable = bIsDisplayTable;

			colObj1Hdr.Text = "SQL Object 1 (on " + strLabel1 + ")";
			colObj2Hdr.Text = "SQL Object 2 (on " + strLabel2 + ")";
			if (bIsDisplayTable)
			{
				colRecords1Hdr.Text = "Records (on " + strLabel1 + ")";
				colRecords2Hdr.Text = "Records (on " + strLabel2 + ")";
			}
			else
			{
				listViewDiff.Columns.Remove(colRecords1Hdr);
				listViewDiff.Columns.Remove(colRecords2Hdr);
			}
			this.Text = "Compare " + strLabel1 + " with " + strLabel2;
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
			this.listViewDiff = new System.Windows.Forms.ListView();
			this.colObjType = new System.Windows.Forms.ColumnHeader();
			this.colObj1Hdr = new System.Windows.Forms.ColumnHeader();
			this.colObj2Hdr = new System.Windows.Forms.ColumnHeader();
			this.colResultHdr = new System.Windows.Forms.ColumnHeader();
			this.colRecords1Hdr = new System.Windows.Forms.ColumnHeader();
			this.colRecords2Hdr = new System.Windows.Forms.ColumnHeader();
			this.statusBarDiff = new System.Windows.Forms.StatusBar();
			this.btnShowDiff = new System.Windows.Forms.Button();
			this.btnSync = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewDiff
			// 
			this.listViewDiff.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewDiff.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.colObjType,
																						   this.colObj1Hdr,
																						   this.colObj2Hdr,
																						   this.colResultHdr,
																						   this.colRecords1Hdr,
																						   this.colRecords2Hdr});
			this.listViewDiff.FullRowSelect = true;
			this.listViewDiff.GridLines = true;
			this.listViewDiff.HideSelection = false;
			this.listViewDiff.Location = new System.Drawing.Point(0, 0);
			this.listViewDiff.Name = "listViewDiff";
			this.listViewDiff.Size = new System.Drawing.Size(752, 352);
			this.listViewDiff.TabIndex = 0;
			this.listViewDiff.View = System.Windows.Forms.View.Details;
			this.listViewDiff.DoubleClick += new System.EventHandler(this.btnShowDiff_Click);
			// 
			// colObjType
			// 
			this.colObjType.Text = "Object Type";
			this.colObjType.Width = 130;
			// 
			// colObj1Hdr
			// 
			this.colObj1Hdr.Text = "SQL Object 1";
			this.colObj1Hdr.Width = 180;
			// 
			// colObj2Hdr
			// 
			this.colObj2Hdr.Text = "SQL Object 2";
			this.colObj2Hdr.Width = 180;
			// 
			// colResultHdr
			// 
			this.colResultHdr.Text = "Compare Result";
			this.colResultHdr.Width = 120;
			// 
			// colRecords1Hdr
			// 
			this.colRecords1Hdr.Text = "Records 1";
			this.colRecords1Hdr.Width = 70;
			// 
			// colRecords2Hdr
			// 
			this.colRecords2Hdr.Text = "Records 2";
			this.colRecords2Hdr.Width = 70;
			// 
			// statusBarDiff
			// 
			this.statusBarDiff.Location = new System.Drawing.Point(0, 399);
			this.statusBarDiff.Name = "statusBarDiff";
			this.statusBarDiff.Size = new System.Drawing.Size(752, 22);
			this.statusBarDiff.TabIndex = 4;
			// 
			// btnShowDiff
			// 
			this.btnShowDiff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowDiff.Location = new System.Drawing.Point(472, 364);
			this.btnShowDiff.Name = "btnShowDiff";
			this.btnShowDiff.Size = new System.Drawing.Size(104, 23);
			this.btnShowDiff.TabIndex = 1;
			this.btnShowDiff.Text = "Show Difference";
			this.btnShowDiff.Click += new System.EventHandler(this.btnShowDiff_Click);
			// 
			// btnSync
			// 
			this.btnSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSync.Location = new System.Drawing.Point(584, 364);
			this.btnSync.Name = "btnSync";
			this.btnSync.TabIndex = 2;
			this.btnSync.Text = "Synchronize";
			this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(664, 364);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			// 
			// ProjectDiffDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(752, 421);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSync);
			this.Controls.Add(this.btnShowDiff);
			this.Controls.Add(this.listViewDiff);
			this.Controls.Add(this.statusBarDiff);
			this.MinimizeBox = false;
			this.Name = "ProjectDiffDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ProjectDiffDlg";
			this.ResumeLayout(false);

		}
		#endregion

		public void ClearListViewContent()
		{
			listViewDiff.Items.Clear();
			m_nSameCount = 0;
			m_nChangedCount = 0;
			m_nOnlyIn1Count = 0;
			m_nOnlyIn2Count = 0;
		}

		/// <summary>
		/// The Load...ProjsDiff methods run on a pool thread with a ProgressWindow as state, which
		/// they end when done. Each reads one folder of both database trees; the folder positions
		/// are those LoadSQLDatabase builds.
		/// </summary>
		public void LoadTwoStoredProcedureProjsDiff(object state)
		{
			LoadTwoFoldersDiff(0, (int)NodeType.NODE_DATABASE_STORED_PROC, state as IProgressCallback);
		}

		public void LoadTwoTableProjsDiff(object state)
		{
			LoadTwoFoldersDiff(1, (int)NodeType.NODE_DATABASE_TABLE, state as IProgressCallback);
		}

		public void LoadTwoUserDefinedFuncProjsDiff(object state)
		{
			LoadTwoFoldersDiff(2, (int)NodeType.NODE_DATABASE_USER_DEF_FUNC, state as IProgressCallback);
		}

		public void LoadTwoViewProjsDiff(object state)
		{
			LoadTwoFoldersDiff(3, (int)NodeType.NODE_DATABASE_VIEW, state as IProgressCallback);
		}

		/// <summary>
		/// Objects are paired by name, trimmed and case ignored, and listed in name order.
		/// </summary>
		private void LoadTwoFoldersDiff(int nFolder, int nObjectType, IProgressCallback callback)
		{
			try
			{
				callback.Begin(0, 100);
				SortedList objPairs = new SortedList();
				AddFolderObjects(objPairs, m_parentDlg.treeViewDatabase1, nFolder, true);
				AddFolderObjects(objPairs, m_parentDlg.treeViewDatabase2, nFolder, false);

				for (int i = 0; i < objPairs.Count; i++)
				{
					CompareObjects cmpObj = (CompareObjects)objPairs.GetByIndex(i);
					cmpObj.nObjectType = nObjectType;
					callback.SetText("Comparing " + m_parentDlg.GetNodeTypeString(nObjectType) + " " + objPairs.GetKey(i) + " ...");
					AddCompareResult(cmpObj);
					callback.StepTo((i + 1) * 100 / objPairs.Count);
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("Exception caught in comparing " + m_parentDlg.GetNodeTypeString(nObjectType) + "s. Reason=" + ex.Message, "Error");
			}
			finally
			{
				callback.End();
			}
		}

		private void AddFolderObjects(SortedList objPairs, TreeView treeView, int nFolder, bool bFirst)
		{
			if (treeView.Nodes.Count == 0)
				return;
			foreach (RayTreeNode node in treeView.Nodes[0].Nodes[nFolder].Nodes)
			{
				string strKey = node.Text.Trim().ToLower();
				CompareObjects cmpObj = (CompareObjects)objPairs[strKey];
				if (cmpObj == null)
				{
					cmpObj = new CompareObjects();
					objPairs[strKey] = cmpObj;
				}
				if (bFirst)
					cmpObj.obj1 = node.EmbeddedObject;
				else
					cmpObj.obj2 = node.EmbeddedObject;
			}
		}

		/// <summary>
		/// Lists two objects with the same name, chosen one by one in the trees.
		/// </summary>
		public void LoadTwoObjectsInProjDiffWin(int nNodeType, object obj1, object obj2)
		{
			CompareObjects cmpObj = new CompareObjects();
			cmpObj.nObjectType = nNodeType;
			cmpObj.obj1 = obj1;
			cmpObj.obj2 = obj2;
			AddCompareResult(cmpObj);
		}

		/// <summary>
		/// Compares the pair and adds its row: type, object 1, object 2, result and, for tables in a
		/// table view, the record counts.
		/// </summary>
		private void AddCompareResult(CompareObjects cmpObj)
		{
			ListViewItem item = new ListViewItem(m_parentDlg.GetNodeTypeString(cmpObj.nObjectType));
			item.UseItemStyleForSubItems = false;
			item.Tag = cmpObj;
			ListViewItem.ListViewSubItem obj1SubItem = item.SubItems.Add(GetObjectName(cmpObj.obj1, cmpObj.nObjectType));
			ListViewItem.ListViewSubItem obj2SubItem = item.SubItems.Add(GetObjectName(cmpObj.obj2, cmpObj.nObjectType));
			string strResult = "";
			if (cmpObj.obj2 == null)
			{
				strResult = "Only in " + m_strLabel1;
				obj1SubItem.BackColor = m_colorDeleted;
				m_nOnlyIn1Count++;
			}
			else if (cmpObj.obj1 == null)
			{
				strResult = "Only in " + m_strLabel2;
				obj2SubItem.BackColor = m_colorAdded;
				m_nOnlyIn2Count++;
			}
			else if (IsTwoSQLScriptStringSame(GetObjectScript(cmpObj.obj1, cmpObj.nObjectType, "_1"), GetObjectScript(cmpObj.obj2, cmpObj.nObjectType, "_2")))
			{
				strResult = "Same";
				m_nSameCount++;
			}
			else
			{
				strResult = "Different";
				obj1SubItem.BackColor = m_colorChanged;
				obj2SubItem.BackColor = m_colorChanged;
				m_nChangedCount++;
			}
			item.SubItems.Add(strResult);
			if (m_bIsDisplayTable && cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_TABLE)
			{
				item.SubItems.Add(cmpObj.obj1 == null ? "" : ((sqldmoTypeLib._Table)cmpObj.obj1).Rows.ToString());
				item.SubItems.Add(cmpObj.obj2 == null ? "" : ((sqldmoTypeLib._Table)cmpObj.obj2).Rows.ToString());
			}

			// The loads run on a pool thread before the window is shown, when there is no handle
			// to marshal to yet.
			if (listViewDiff.IsHandleCreated && listViewDiff.InvokeRequired)
				listViewDiff.Invoke(new MethodInvoker(delegate { listViewDiff.Items.Add(item); }));
			else
				listViewDiff.Items.Add(item);
		}

		public void DisplayStringOnStatusBar()
		{
			int nTotal = m_nSameCount + m_nChangedCount + m_nOnlyIn1Count + m_nOnlyIn2Count;
			statusBarDiff.Text = nTotal.ToString() + " objects compared: " + m_nSameCount.ToString() + " same, "
				+ m_nChangedCount.ToString() + " different, " + m_nOnlyIn1Count.ToString() + " only in " + m_strLabel1 + ", "
				+ m_nOnlyIn2Count.ToString() + " only in " + m_strLabel2 + ".";
		}

		/// <summary>
		/// Two scripts are the same when they differ only in case and white space, as the diff's
		/// "case" and "indent" options ignore. Only the first may be checked by callers, so a null
		/// second script is never the same.
		/// </summary>
		public static bool IsTwoSQLScriptStringSame(string strSQL1, string strSQL2)
		{
			if (strSQL1 == null || strSQL2 == null)
				return strSQL1 == strSQL2;
			return NormalizeScript(strSQL1).Equals(NormalizeScript(strSQL2));
		}

		private static string NormalizeScript(string strSQL)
		{
			return Regex.Replace(strSQL.Trim(), @"\s+", " ").ToLower();
		}

		/// <summary>
		/// After a copy the destination holds the source object, so the row shows the source name
		/// on both sides and counts as the same.
		/// </summary>
		public void UpdateProcessedCompareResult(CompareObjects cmpObj, bool bCopyFromObj1ToObj2)
		{
			foreach (ListViewItem item in listViewDiff.Items)
			{
				if (item.Tag != cmpObj)
					continue;
				if (item.SubItems[3].Text.Equals("Same") == false)
				{
					if (item.SubItems[1].BackColor == m_colorDeleted)
						m_nOnlyIn1Count--;
					else if (item.SubItems[2].BackColor == m_colorAdded)
						m_nOnlyIn2Count--;
					else
						m_nChangedCount--;
					m_nSameCount++;
				}
				if (bCopyFromObj1ToObj2)
					item.SubItems[2].Text = item.SubItems[1].Text;
				else
					item.SubItems[1].Text = item.SubItems[2].Text;
				item.SubItems[1].BackColor = SystemColors.Window;
				item.SubItems[2].BackColor = SystemColors.Window;
				item.SubItems[3].Text = "Same";
				DisplayStringOnStatusBar();
				break;
			}
		}

		/// <summary>
		/// A pair present on both sides is diffed by the main window's own methods; an object on
		/// one side only is shown with its text.
		/// </summary>
		private void btnShowDiff_Click(object sender, System.EventArgs e)
		{
			if (listViewDiff.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "No object is selected!", "Warning", MessageBoxButtons.OK);
				return;
			}
			CompareObjects cmpObj = (CompareObjects)listViewDiff.SelectedItems[0].Tag;
			if (cmpObj.obj1 == null || cmpObj.obj2 == null)
			{
				object obj = cmpObj.obj1 != null ? cmpObj.obj1 : cmpObj.obj2;
				string strLabel = cmpObj.obj1 != null ? m_strLabel1 : m_strLabel2;
				ViewCodeDlg viewCodeDlg = new ViewCodeDlg();
				viewCodeDlg.ViewString(m_parentDlg.GetNodeTypeString(cmpObj.nObjectType) + " " + GetObjectName(obj, cmpObj.nObjectType) + " (on " + strLabel + ")",
					GetObjectScript(obj, cmpObj.nObjectType, cmpObj.obj1 != null ? "_1" : "_2"));
				viewCodeDlg.ColorSyntaxContent(true);
				// Not modal: its Close button disposes it, which under Mono leaves the window that
				// showed it modally disabled.
				viewCodeDlg.Show(this);
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			string strOutFile = CompareDatabaseOptionDlg.strLocalTempWorkingFolder + "out.html";
			bool bShow = false;
			string strDiffType = "";
			if (cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_TABLE)
			{
				strDiffType = "Tables";
				bShow = m_parentDlg.GenerateTableDifference(strOutFile, cmpObj.obj1, cmpObj.obj2, m_strLabel1, m_strLabel2);
			}
			if (cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_VIEW)
			{
				strDiffType = "Views";
				bShow = m_parentDlg.GenerateViewDifference(strOutFile, cmpObj.obj1, cmpObj.obj2, m_strLabel1, m_strLabel2);
			}
			if (cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_STORED_PROC)
			{
				strDiffType = "Stored Procedures";
				bShow = m_parentDlg.GenerateStoredProcedureDifference(strOutFile, cmpObj.obj1, cmpObj.obj2, m_strLabel1, m_strLabel2);
			}
			if (cmpObj.nObjectType == (int)NodeType.NODE_DATABASE_USER_DEF_FUNC)
			{
				strDiffType = "User Defined Functions";
				bShow = m_parentDlg.GenerateUserDefinedFunctionDifference(strOutFile, cmpObj.obj1, cmpObj.obj2, m_strLabel1, m_strLabel2);
			}
			Cursor.Current = Cursors.Default;
			if (bShow)
			{
				m_parentDlg.ShowDifferenceContent(strDiffType, strOutFile);
			}
		}

		private void btnSync_Click(object sender, System.EventArgs e)
		{
			if (listViewDiff.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "No object is selected for synchronizing!", "Warning", MessageBoxButtons.OK);
				return;
			}
			SyncGroupConfirmDlg syncDlg = new SyncGroupConfirmDlg(this, listViewDiff.SelectedItems, m_strLabel1, m_strLabel2);
			syncDlg.ShowDialog(this);
			DisplayStringOnStatusBar();
		}

		private static string GetObjectName(object obj, int nObjectType)
		{
			if (obj == null)
				return "";
			if (nObjectType == (int)NodeType.NODE_DATABASE_TABLE)
				return ((sqldmoTypeLib._Table)obj).Name;
			if (nObjectType == (int)NodeType.NODE_DATABASE_VIEW)
				return ((sqldmoTypeLib._View)obj).Name;
			if (nObjectType == (int)NodeType.NODE_DATABASE_STORED_PROC)
				return ((sqldmoTypeLib._StoredProcedure)obj).Name;
			return ((sqldmoTypeLib._UserDefinedFunction)obj).Name;
		}

		/// <summary>
		/// The CREATE text of a view, procedure or function; a table is scripted into the temp
		/// folder as the single table compare does, strSuffix keeping the two sides' files apart.
		/// </summary>
		private static string GetObjectScript(object obj, int nObjectType, string strSuffix)
		{
			if (nObjectType == (int)NodeType.NODE_DATABASE_TABLE)
			{
				sqldmoTypeLib._Table table = (sqldmoTypeLib._Table)obj;
				return CompareDatabaseOptionDlg.GetTableScript(table.Name + strSuffix, false, true, table);
			}
			if (nObjectType == (int)NodeType.NODE_DATABASE_VIEW)
				return ((sqldmoTypeLib._View)obj).Text;
			if (nObjectType == (int)NodeType.NODE_DATABASE_STORED_PROC)
				return ((sqldmoTypeLib._StoredProcedure)obj).Text;
			return ((sqldmoTypeLib._UserDefinedFunction)obj).Text;
		}
	}
}
