/*
 * Lets the user pick which columns of a table to compare and how rows are sorted, and builds a
 * SELECT ... FROM ... ORDER BY script from those choices in an editable syntax-colored editor
 * before launching the row comparison. The column choices come from the first table's SQL-DMO
 * Columns collection. The sort choices come either from one of its indexes or from a checked list
 * of sortable columns. Checking or moving items and choosing an index rebuild one of two script
 * fragments held in fields, and the editor text is then replaced with their concatenation. On
 * Compare the editor text is syntax-checked against the first database, record counts are fetched
 * to warn the user, and the same text is handed to TableDiffDlg as both the source and the
 * destination query.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using sqldmoTypeLib;

namespace SQLDBCompare
{
	public class ChooseTableColumnsToCompareDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewColumns;
		private System.Windows.Forms.ColumnHeader colHdrColName;
		private System.Windows.Forms.ColumnHeader colHdrDataType;
		private System.Windows.Forms.ListView listViewOrder;
		private System.Windows.Forms.ColumnHeader colHdrSortColName;
		private System.Windows.Forms.ColumnHeader colHdrSortOrder;
		private System.Windows.Forms.Button btnColMoveUp;
		private System.Windows.Forms.Button btnColMoveDown;
		private System.Windows.Forms.Button btnMoveDownSortCol;
		private System.Windows.Forms.Button btnMoveUpSortCol;
		private System.Windows.Forms.Button btnCheckSyntax;
		private System.Windows.Forms.Button btnCompare;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// SQL-DMO tables being compared. Only the first one's columns, indexes and name shape the
		/// script; the second supplies just its name for counting and reporting.
		/// </summary>
		private sqldmoTypeLib._Table m_table1;
		private sqldmoTypeLib._Table m_table2;
		/// <summary>
		/// SELECT ... FROM fragment of the script, rebuilt by the column handlers; DisplaySQLScript
		/// puts it before m_strSortOrder.
		/// </summary>
		private string			m_strSelectedCol=""; 
		/// <summary>
		/// ORDER BY fragment, or empty when no sort term applies.
		/// </summary>
		private string			m_strSortOrder="";
		
		private System.Windows.Forms.ComboBox comboBoxIndex;
		private string			m_strServer1="";
		private string			m_strServer2="";

		private System.Windows.Forms.RadioButton radioBtnUseIndex;
		private System.Windows.Forms.RadioButton radioBtnUseSpecifiedOrder;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private SyntaxColoredEditor.SyntaxColoredEditor syntaxColoredEditor1;

		private System.ComponentModel.Container components = null;


		/// <summary>
		/// The order of steps matters: the controls must exist before the editor is configured, and
		/// LoadConfig must fill the lists before the SELECT fragment is built from the checked
		/// columns.
		/// </summary>
		public ChooseTableColumnsToCompareDlg(
			string strServer1, 
			sqldmoTypeLib._Table table1, 
			string strServer2, 
			_Table table2)
		{
			m_table1 = table1;
			m_table2 = table2;
			m_strServer1 = strServer1;
			m_strServer2 = strServer2;

			InitializeComponent();

			syntaxColoredEditor1.ColorSyntaxContent(true);

			// The editor works against the first server's database, held statically by
			// CompareDatabaseOptionDlg, which is also what IsValidGenericSQL checks against.
			syntaxColoredEditor1.SetWorkingDatabase(CompareDatabaseOptionDlg.m_SQLDatabase1);
			
			LoadConfig();
			// Mono raises no ItemCheck for the columns checked before the list is shown, so the
			// SELECT part is built here from them.
			GetScriptAfterSelectColumnOrderChanged();
			DisplaySQLScript();

			this.Text = "Select Columns To Compare Dialog - Table ("+table1.Name+")";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChooseTableColumnsToCompareDlg));
			this.listViewColumns = new System.Windows.Forms.ListView();
			this.colHdrColName = new System.Windows.Forms.ColumnHeader();
			this.colHdrDataType = new System.Windows.Forms.ColumnHeader();
			this.comboBoxIndex = new System.Windows.Forms.ComboBox();
			this.listViewOrder = new System.Windows.Forms.ListView();
			this.colHdrSortColName = new System.Windows.Forms.ColumnHeader();
			this.colHdrSortOrder = new System.Windows.Forms.ColumnHeader();
			this.btnColMoveUp = new System.Windows.Forms.Button();
			this.btnColMoveDown = new System.Windows.Forms.Button();
			this.btnMoveDownSortCol = new System.Windows.Forms.Button();
			this.btnMoveUpSortCol = new System.Windows.Forms.Button();
			this.radioBtnUseIndex = new System.Windows.Forms.RadioButton();
			this.radioBtnUseSpecifiedOrder = new System.Windows.Forms.RadioButton();
			this.btnCheckSyntax = new System.Windows.Forms.Button();
			this.btnCompare = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.syntaxColoredEditor1 = new SyntaxColoredEditor.SyntaxColoredEditor();
			this.SuspendLayout();
			// 
			// listViewColumns
			// 
			this.listViewColumns.CheckBoxes = true;
			this.listViewColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.colHdrColName,
																							   this.colHdrDataType});
			this.listViewColumns.FullRowSelect = true;
			this.listViewColumns.GridLines = true;
			this.listViewColumns.Location = new System.Drawing.Point(8, 24);
			this.listViewColumns.MultiSelect = false;
			this.listViewColumns.Name = "listViewColumns";
			this.listViewColumns.Size = new System.Drawing.Size(192, 176);
			this.listViewColumns.TabIndex = 1;
			this.listViewColumns.View = System.Windows.Forms.View.Details;
			this.listViewColumns.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewColumns_ItemCheck);
			// 
			// colHdrColName
			// 
			this.colHdrColName.Text = "Column Name";
			this.colHdrColName.Width = 117;
			// 
			// colHdrDataType
			// 
			this.colHdrDataType.Text = "Data Type";
			this.colHdrDataType.Width = 69;
			// 
			// comboBoxIndex
			// 
			this.comboBoxIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIndex.Location = new System.Drawing.Point(256, 24);
			this.comboBoxIndex.Name = "comboBoxIndex";
			this.comboBoxIndex.Size = new System.Drawing.Size(192, 21);
			this.comboBoxIndex.TabIndex = 2;
			this.comboBoxIndex.SelectedIndexChanged += new System.EventHandler(this.comboBoxIndex_SelectedIndexChanged);
			// 
			// listViewOrder
			// 
			this.listViewOrder.CheckBoxes = true;
			this.listViewOrder.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.colHdrSortColName,
																							 this.colHdrSortOrder});
			this.listViewOrder.FullRowSelect = true;
			this.listViewOrder.GridLines = true;
			this.listViewOrder.Location = new System.Drawing.Point(256, 56);
			this.listViewOrder.MultiSelect = false;
			this.listViewOrder.Name = "listViewOrder";
			this.listViewOrder.Size = new System.Drawing.Size(192, 144);
			this.listViewOrder.TabIndex = 3;
			this.listViewOrder.View = System.Windows.Forms.View.Details;
			this.listViewOrder.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewOrder_ItemCheck);
			// 
			// colHdrSortColName
			// 
			this.colHdrSortColName.Text = "Column Name";
			this.colHdrSortColName.Width = 117;
			// 
			// colHdrSortOrder
			// 
			this.colHdrSortOrder.Text = "Sort Order";
			this.colHdrSortOrder.Width = 69;
			// 
			// btnColMoveUp
			// 
			this.btnColMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnColMoveUp.Image")));
			this.btnColMoveUp.Location = new System.Drawing.Point(208, 72);
			this.btnColMoveUp.Name = "btnColMoveUp";
			this.btnColMoveUp.Size = new System.Drawing.Size(24, 32);
			this.btnColMoveUp.TabIndex = 4;
			this.btnColMoveUp.Click += new System.EventHandler(this.btnColMoveUp_Click);
			// 
			// btnColMoveDown
			// 
			this.btnColMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnColMoveDown.Image")));
			this.btnColMoveDown.Location = new System.Drawing.Point(208, 112);
			this.btnColMoveDown.Name = "btnColMoveDown";
			this.btnColMoveDown.Size = new System.Drawing.Size(24, 32);
			this.btnColMoveDown.TabIndex = 5;
			this.btnColMoveDown.Click += new System.EventHandler(this.btnColMoveDown_Click);
			// 
			// btnMoveDownSortCol
			// 
			this.btnMoveDownSortCol.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDownSortCol.Image")));
			this.btnMoveDownSortCol.Location = new System.Drawing.Point(456, 136);
			this.btnMoveDownSortCol.Name = "btnMoveDownSortCol";
			this.btnMoveDownSortCol.Size = new System.Drawing.Size(24, 32);
			this.btnMoveDownSortCol.TabIndex = 7;
			this.btnMoveDownSortCol.Click += new System.EventHandler(this.btnMoveDownSortCol_Click);
			// 
			// btnMoveUpSortCol
			// 
			this.btnMoveUpSortCol.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUpSortCol.Image")));
			this.btnMoveUpSortCol.Location = new System.Drawing.Point(456, 96);
			this.btnMoveUpSortCol.Name = "btnMoveUpSortCol";
			this.btnMoveUpSortCol.Size = new System.Drawing.Size(24, 32);
			this.btnMoveUpSortCol.TabIndex = 6;
			this.btnMoveUpSortCol.Click += new System.EventHandler(this.btnMoveUpSortCol_Click);
			// 
			// radioBtnUseIndex
			// 
			this.radioBtnUseIndex.Location = new System.Drawing.Point(464, 24);
			this.radioBtnUseIndex.Name = "radioBtnUseIndex";
			this.radioBtnUseIndex.Size = new System.Drawing.Size(112, 16);
			this.radioBtnUseIndex.TabIndex = 8;
			this.radioBtnUseIndex.Text = "Use Index";
			this.radioBtnUseIndex.CheckedChanged += new System.EventHandler(this.radioBtnUseIndex_CheckedChanged);
			// 
			// radioBtnUseSpecifiedOrder
			// 
			this.radioBtnUseSpecifiedOrder.Location = new System.Drawing.Point(464, 40);
			this.radioBtnUseSpecifiedOrder.Name = "radioBtnUseSpecifiedOrder";
			this.radioBtnUseSpecifiedOrder.Size = new System.Drawing.Size(128, 16);
			this.radioBtnUseSpecifiedOrder.TabIndex = 9;
			this.radioBtnUseSpecifiedOrder.Text = "User Specified Order";
			this.radioBtnUseSpecifiedOrder.CheckedChanged += new System.EventHandler(this.radioBtnUseSpecifiedOrder_CheckedChanged);
			// 
			// btnCheckSyntax
			// 
			this.btnCheckSyntax.Location = new System.Drawing.Point(480, 192);
			this.btnCheckSyntax.Name = "btnCheckSyntax";
			this.btnCheckSyntax.Size = new System.Drawing.Size(96, 23);
			this.btnCheckSyntax.TabIndex = 10;
			this.btnCheckSyntax.Text = "Check Syntax";
			this.btnCheckSyntax.Click += new System.EventHandler(this.btnCheckSyntax_Click);
			// 
			// btnCompare
			// 
			this.btnCompare.Location = new System.Drawing.Point(224, 384);
			this.btnCompare.Name = "btnCompare";
			this.btnCompare.TabIndex = 11;
			this.btnCompare.Text = "Compare";
			this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(320, 384);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 14;
			this.label1.Text = "Selected Columns";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(256, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "Sort Order";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 208);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 16;
			this.label3.Text = "Search Script";
			// 
			// syntaxColoredEditor1
			// 
			this.syntaxColoredEditor1.EnableCheckSyntaxButton = true;
			this.syntaxColoredEditor1.Location = new System.Drawing.Point(8, 224);
			this.syntaxColoredEditor1.Name = "syntaxColoredEditor1";
			this.syntaxColoredEditor1.PrintHeader = "Printed by Best AlriRen SyntaxColoredEditor";
			this.syntaxColoredEditor1.ReadOnly = false;
			this.syntaxColoredEditor1.ShowRunButton = false;
			this.syntaxColoredEditor1.Size = new System.Drawing.Size(584, 152);
			this.syntaxColoredEditor1.StatusBarVisible = false;
			this.syntaxColoredEditor1.TabIndex = 17;
			this.syntaxColoredEditor1.TextContent = "";
			this.syntaxColoredEditor1.ToolBarVisible = false;
			// 
			// ChooseTableColumnsToCompareDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 413);
			this.Controls.Add(this.syntaxColoredEditor1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCompare);
			this.Controls.Add(this.btnCheckSyntax);
			this.Controls.Add(this.radioBtnUseSpecifiedOrder);
			this.Controls.Add(this.radioBtnUseIndex);
			this.Controls.Add(this.btnMoveDownSortCol);
			this.Controls.Add(this.btnMoveUpSortCol);
			this.Controls.Add(this.btnColMoveDown);
			this.Controls.Add(this.btnColMoveUp);
			this.Controls.Add(this.listViewOrder);
			this.Controls.Add(this.comboBoxIndex);
			this.Controls.Add(this.listViewColumns);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "ChooseTableColumnsToCompareDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Columns to Compare -";
			this.Resize += new System.EventHandler(this.ChooseTableColumnsToCompareDlg_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the column list from the first table with every column checked, and fills the
		/// index combo with its index names. SQL-DMO collections start at 1, hence the 1..Count
		/// loops. With no index, Use Index is disabled and user-specified order is forced.
		/// Otherwise Use Index is checked, and its CheckedChanged handler fills the sort list from
		/// the first index.
		/// </summary>
		private void LoadConfig()
		{
			
			ListViewItem			item;

			string					strName="";
			string					strDataType="";


			for(int i=1;i<=m_table1.Columns.Count;i++)
			{
				strName = m_table1.Columns.Item(i).Name;
				strDataType = m_table1.Columns.Item(i).Datatype;

				item = new ListViewItem(strName);
				item.Checked = true;

				ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
				subItem.Text = strDataType;
				item.SubItems.Add(subItem);

				listViewColumns.Items.Add(item);
			}

			int iIndexCount=0;

			for(int i=1; i<=m_table1.Indexes.Count;i++)
			{
				comboBoxIndex.Items.Add(m_table1.Indexes.Item(i).Name);
				iIndexCount++;
			}

			if(iIndexCount < 1)
			{

				radioBtnUseIndex.Enabled = false;
				radioBtnUseSpecifiedOrder.Checked = true;
			}
			else
			{
				radioBtnUseIndex.Checked = true;
				comboBoxIndex.SelectedIndex = 0;

			}

		}

		/// <summary>
		/// Moves the single selected column up one row by inserting a copy (name, data type and
		/// check state) above it and removing the original. Example: for row 2, the copy goes to
		/// index 1, pushing the original to 3, where it is removed. The top row is left alone. The
		/// SELECT fragment is then rebuilt so the script follows the list order.
		/// </summary>
		private void btnColMoveUp_Click(object sender, System.EventArgs e)
		{
			if(listViewColumns.SelectedItems.Count == 1)
			{
				ListViewItem item = listViewColumns.SelectedItems[0];
				int	nIndex = item.Index;
				if(nIndex > 0)
				{
					string strName = item.Text;
					string strDataType = item.SubItems[1].Text;
					bool bChecked = item.Checked;

					ListViewItem newItem = new ListViewItem(strName);

					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					newItem.SubItems.Add(subItem);
					newItem.Checked = bChecked;


					listViewColumns.Items.Insert(nIndex-1,newItem);
					item.Remove();
	
					GetScriptAfterSelectColumnOrderChanged();

				}
			}
 			else
			{
				MessageBox.Show("Please highlight a Column that you want to move up first!","Warning");
	
			}
		}

		/// <summary>
		/// Inserting at nIndex + 2 puts the copy just below the next row, because the original
		/// still occupies nIndex. With A,B,C,D and B selected (index 1), the copy goes to index 3,
		/// giving A,B,C,B',D; removing B leaves A,C,B',D. The copy is not selected, so a further
		/// move needs the row highlighted again.
		/// </summary>
		private void btnColMoveDown_Click(object sender, System.EventArgs e)
		{
			if(listViewColumns.SelectedItems.Count == 1)
			{
				ListViewItem item = listViewColumns.SelectedItems[0];
				int	nIndex = item.Index;
				if(nIndex < listViewColumns.Items.Count - 1)
				{
					string strName = item.Text;
					string strDataType = item.SubItems[1].Text;
					bool bChecked = item.Checked;

					ListViewItem newItem = new ListViewItem(strName);

					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					newItem.Checked = bChecked;
					newItem.SubItems.Add(subItem);


					listViewColumns.Items.Insert(nIndex + 2,newItem);
					item.Remove();
	
					GetScriptAfterSelectColumnOrderChanged();

				}
			}
 			else
			{
				MessageBox.Show("Please highlight a Column that you want to move down first!","Warning");
	
			}
		}

		/// <summary>
		/// Same insert-copy-then-remove move on the sort list. The second column, whether a
		/// direction or a data type, is carried over, and the ORDER BY fragment is rebuilt.
		/// </summary>
		private void btnMoveUpSortCol_Click(object sender, System.EventArgs e)
		{
			if(listViewOrder.SelectedItems.Count == 1)
			{
				ListViewItem item = listViewOrder.SelectedItems[0];
				int	nIndex = item.Index;
				if(nIndex > 0)
				{
					string strName = item.Text;
					string strSortOrder = item.SubItems[1].Text;
					
					ListViewItem newItem = new ListViewItem(strName);
					newItem.Checked = item.Checked;

					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strSortOrder;
					newItem.SubItems.Add(subItem);

					listViewOrder.Items.Insert(nIndex - 1,newItem);
					item.Remove();
	
					GetScriptAfterSortColumnOrderChanged();

				}
			}
 			else
			{
				MessageBox.Show("Please highlight a Column that you want to move down first!","Warning");
	
			}
		
		}

		/// <summary>
		/// Mirrors btnColMoveDown_Click on the sort list, using the same nIndex + 2 insertion.
		/// </summary>
		private void btnMoveDownSortCol_Click(object sender, System.EventArgs e)
		{
			if(listViewOrder.SelectedItems.Count == 1)
			{
				ListViewItem item = listViewOrder.SelectedItems[0];
				int	nIndex = item.Index;
				if(nIndex < listViewOrder.Items.Count - 1)
				{
					string strName = item.Text;
					string strSortOrder = item.SubItems[1].Text;
					ListViewItem newItem = new ListViewItem(strName);
					
					newItem.Checked = item.Checked;

					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strSortOrder;
					newItem.SubItems.Add(subItem);

					listViewOrder.Items.Insert(nIndex + 2,newItem);
					item.Remove();

					GetScriptAfterSortColumnOrderChanged();
				}
			}
 			else
			{
				MessageBox.Show("Please highlight a Column that you want to move up first!","Warning");
	
			}
		
		}

		/// <summary>
		/// Shows either the success text set by IsValidGenericSQL or the exception message it
		/// caught.
		/// </summary>
		private void btnCheckSyntax_Click(object sender, System.EventArgs e)
		{
			string	strMsg="";
			ChooseTableColumnsToCompareDlg.IsValidGenericSQL(syntaxColoredEditor1.TextContent,out strMsg);

			MessageBox.Show(strMsg);
		}

		private void btnCompare_Click(object sender, System.EventArgs e)
		{
			string	strMsg;
			

			// Nothing is queried if the editor text fails the check.
			if(!ChooseTableColumnsToCompareDlg.IsValidGenericSQL(syntaxColoredEditor1.TextContent,out strMsg))
			{
				MessageBox.Show(strMsg,"Syntax Error");
				return;
			}

			// Both queries are the same editor text, whose generated FROM names the first table;
			// each one is counted against its own database below.
			string source_SQL = this.GetConfiguredSQLScript();
			string dest_SQL   = this.GetConfiguredSQLScript();

				
			int nS_Count = -1;
			int nD_Count = -1;

			string  lower = source_SQL.ToLower();

			// Counts are fetched only when the lowercased text has no "join". Otherwise both stay
			// -1, which skips every prompt below and later labels the report as joined tables.
			if( lower.IndexOf("join") < 0 )
			{
				nS_Count = CompareDatabaseOptionDlg.GetRecordCountFromTableAndScript( m_table1.Name, source_SQL, CompareDatabaseOptionDlg.m_SQLDatabase1);
				nD_Count = CompareDatabaseOptionDlg.GetRecordCountFromTableAndScript( m_table2.Name, dest_SQL,   CompareDatabaseOptionDlg.m_SQLDatabase2);
			}

			// Stops only when both counts are exactly 0; if just one table is empty and the other
			// has up to 10000 rows, the comparison goes ahead with no prompt.
			if(nS_Count==0 && nD_Count==0)
			{
				MessageBox.Show("Both tables do not have any records.", "Information");
				return ;
			}

			// Above 10000 rows in either table, answering Yes returns so the user can narrow the
			// script, and No goes on to compare.
			if(nS_Count>10000 || nD_Count > 10000)
			{
			
				strMsg = "There are "+nS_Count.ToString()+" records in "
							+ m_table1.Name 
							+ " of " 
							+ m_strServer1
							+ " and "
							+ nD_Count.ToString()
							+ " records in "
							+ m_table2.Name
							+ " of "
							+ m_strServer2 + ".";

			
				strMsg +=" Comparing a lot of record in two tables is a very slow process. ";
				strMsg +=" Do you want to narrow down the number of records in the comparing table by modifying the search criteria?";

				if(MessageBox.Show(strMsg,"Information", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					return;
				}
				

			}
			else if(nS_Count > 0 && nD_Count > 0)
			{
				// Reached when both tables have rows and neither exceeds 10000; any answer but Yes
				// cancels.
				strMsg = "There are "+nS_Count.ToString()+" records in "
					+ m_table1.Name 
					+ " of " 
					+ m_strServer1
					+ " and "
					+ nD_Count.ToString()
					+ " records in "
					+ m_table2.Name
					+ " of "
					+ m_strServer2 + ". ";

				strMsg +="Do you want to continue data records comparison?";

				if(MessageBox.Show(strMsg,"Information", MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					return;
				}

				
			}

			// Kept disabled while the diff dialog is open and re-enabled after it is disposed.
			btnCompare.Enabled = false;

			string toBeReportCompareTableName = m_table1.Name;
			
			// Both counts are -1 only on the JOIN path.
			if( nS_Count <0 && nD_Count <0)
			{
				toBeReportCompareTableName = "Jointed Tables";
			}
			
			
			TableDiffDlg dlg = new TableDiffDlg(toBeReportCompareTableName, m_table1.Name, m_table2.Name);

			// The diff dialog is shown only when SendQueryStrings returns true, and it is disposed
			// either way.
			if(dlg.SendQueryStrings( 
				m_table1.Name, 
				m_strServer1,
				source_SQL, 
				m_table2.Name, 
				m_strServer2,
				dest_SQL)==true)
			{
				dlg.ShowDialog();
			}
			dlg.Dispose();
			
			btnCompare.Enabled = true;

		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Replaces the sort list with the chosen index's columns in key order, each marked ASC or
		/// DESC, and removes the checkboxes because index mode uses every row. The combo is 0-based
		/// and Indexes is 1-based, so combo entry 0 matches Item(1), and the loop stops after that
		/// match. A SelectedIndex of -1 leaves the list and script untouched.
		/// </summary>
		private void comboBoxIndex_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int			index;
			index = comboBoxIndex.SelectedIndex;

			if(index >=0)
			{
				listViewOrder.Items.Clear();
				listViewOrder.CheckBoxes = false;


				for(int i=1;i<=m_table1.Indexes.Count;i++)
				{
						if(i == index+1)
						{
							// Cast to _Index2 to reach ListIndexedColumns and
							// GetIndexedColumnDESC.
							_Index2 index2 = (_Index2)m_table1.Indexes.Item(i) ;
							
							string strName = "";
							string strSortOrder="";

							for(int j=1; j<=index2.ListIndexedColumns().Count;j++)
							{
								_Column col = (_Column)index2.ListIndexedColumns().Item(j) ;

								strName = col.Name;

								if(index2.GetIndexedColumnDESC(strName))
								{
									strSortOrder = "DESC";
								}
								else
								{
									strSortOrder = "ASC";
								}

								ListViewItem newItem = new ListViewItem(strName);

								ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
								subItem.Text = strSortOrder;
								newItem.SubItems.Add(subItem);

								listViewOrder.Items.Add(newItem);
							}
							break;
						}
					
				}

				GetScriptAfterSortColumnOrderChanged();
			}
		}

		/// <summary>
		/// Keeps ntext, text and image columns out of the user sort list; the match is exact and
		/// case-sensitive.
		/// </summary>
		private bool IsValidSortDataType(string strDataType)
		{
			if(strDataType.Equals("ntext")
				||strDataType.Equals("text")
				|| strDataType.Equals("image"))
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// ItemCheck fires before Checked changes, so the toggled row (e.Index) is judged by
		/// e.NewValue and every other row by its current Checked. Each chosen column is written as
		/// "[name],\n", with later ones indented under SELECT. Example: checking B with A already
		/// checked gives "SELECT [A],\n       [B],\n".
		/// </summary>
		private void listViewColumns_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			m_strSelectedCol="SELECT ";
			string					strTab="";
			int iCount = 0;

			for(int i=0;i<listViewColumns.Items.Count;i++)
			{
				if(iCount>0)
				{
					strTab ="       ";
				}

				ListViewItem item = listViewColumns.Items[i];

				if(item.Index != e.Index && item.Checked)
				{
					m_strSelectedCol += strTab+"["+item.Text+"],\n";
					iCount++;
				}
				else if(item.Index == e.Index && e.NewValue == CheckState.Checked)
				{
				
					m_strSelectedCol += strTab+"["+item.Text+"],\n";
				}		

			}

			int iLen;
			string strTrim;
			
			iLen = m_strSelectedCol.Length;
			// Dropping the last two characters removes the final ",\n" before FROM and the first
			// table's name are appended.
			strTrim = m_strSelectedCol.Substring(0,iLen-2);
			m_strSelectedCol = strTrim + "\nFROM " + m_table1.Name +"\n";
			DisplaySQLScript();
		}

		/// <summary>
		/// In user-order mode only checked rows are used, as [name] with no direction. In index
		/// mode every row is used, followed by its ASC or DESC. Each term ends in ", ", which is
		/// trimmed, giving for example "ORDER BY [Id] ASC, [Name] DESC". With no terms the fragment
		/// becomes empty, so no ORDER BY appears.
		/// </summary>
		private void GetScriptAfterSortColumnOrderChanged()
		{
			m_strSortOrder = "";
			int nCount=0;
			string strTrim="";
		
			int iSortOrderCount = 0;
			if(listViewOrder.Items.Count > 0)
			{
				m_strSortOrder = "ORDER BY ";
			}

			if(radioBtnUseSpecifiedOrder.Checked)
			{
				for(int i=0;i<listViewOrder.CheckedItems.Count;i++)
				{
					ListViewItem item = listViewOrder.CheckedItems[i];

					m_strSortOrder += "["+item.Text+"], ";
					iSortOrderCount++;
				}
			}
			else
			{
				for(int i=0;i<listViewOrder.Items.Count;i++)
				{
					ListViewItem item = listViewOrder.Items[i];

					// The second column holds the index's ASC or DESC.
					m_strSortOrder += "["+item.Text+"] " +item.SubItems[1].Text +", ";
					iSortOrderCount++;
				}
	
			}

			nCount = m_strSortOrder.Length;

			if(iSortOrderCount > 0)
			{
				strTrim = m_strSortOrder.Substring(0,nCount-2);
				m_strSortOrder = strTrim;
			}
			else
			{
				m_strSortOrder = "";
			}

			DisplaySQLScript();

		}

		/// <summary>
		/// Builds the same SELECT fragment as listViewColumns_ItemCheck, but from CheckedItems in
		/// list order; it is used after moves and at start-up, when no check change is pending.
		/// </summary>
		private void GetScriptAfterSelectColumnOrderChanged()
		{
			m_strSelectedCol="SELECT ";
			string					strTab="";

			for(int i=0;i<listViewColumns.CheckedItems.Count;i++)
			{
				if(i>0)
				{
					strTab ="       ";
				}

				ListViewItem item = listViewColumns.CheckedItems[i];

				m_strSelectedCol += strTab+"["+item.Text+"],\n";
			}

			int iLen;
			string strTrim;
			
			iLen = m_strSelectedCol.Length;
			strTrim = m_strSelectedCol.Substring(0,iLen-2);
			m_strSelectedCol = strTrim + "\nFROM " + m_table1.Name +"\n";
			DisplaySQLScript();
		}

		/// <summary>
		/// Compare runs this editor text, and the assignment overwrites any hand edits each time a
		/// fragment is rebuilt.
		/// </summary>
		private void DisplaySQLScript()
		{
			syntaxColoredEditor1.TextContent = m_strSelectedCol + m_strSortOrder;
		}


		/// <summary>
		/// Sort-list counterpart of listViewColumns_ItemCheck: the toggled row is judged by
		/// e.NewValue because Checked still holds its old state. Unchecking the last checked row
		/// leaves the fragment empty.
		/// </summary>
		private void listViewOrder_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			m_strSortOrder = "";
			int nCount=0;
			string strTrim = "";
			int iSortOrderCount = 0;

			if(listViewOrder.Items.Count > 0)
			{
				m_strSortOrder = "ORDER BY ";
			}

			for(int i=0;i<listViewOrder.Items.Count;i++)
			{

				ListViewItem item = listViewOrder.Items[i];
				
				if(radioBtnUseSpecifiedOrder.Checked)
				{
					if(item.Index != e.Index && item.Checked)
					{
						m_strSortOrder += "["+item.Text+"], ";
						iSortOrderCount++;
					}
					else if(item.Index == e.Index && e.NewValue == CheckState.Checked)
					{
						m_strSortOrder += "["+item.Text+"], ";
						iSortOrderCount++;
					}		
				}
				else
				{
					m_strSortOrder+="["+item.Text+"] " +item.SubItems[1].Text +", ";
				}
			}

			nCount = m_strSortOrder.Length;

			if(iSortOrderCount>0)
			{
				strTrim = m_strSortOrder.Substring(0,nCount-2);
				m_strSortOrder = strTrim;
			}
			else
			{
				m_strSortOrder = "";
			}


			DisplaySQLScript();

		}

		/// <summary>
		/// Returns the editor text as it stands, including manual edits, rather than the two
		/// fragments.
		/// </summary>
		public string GetConfiguredSQLScript()
		{
			return syntaxColoredEditor1.TextContent;
		}


		/// <summary>
		/// Checks a script by passing it to the first database's ExecuteImmediate in SQL-DMO's
		/// NoExec mode, with the script length plus 100 as the length argument. Any exception gives
		/// false, with its message in strMsg; otherwise the result is true with a success text.
		/// </summary>
		public static bool IsValidGenericSQL(string strSQL, out string strMsg)
		{
			sqldmoTypeLib.SQLServerClass server = new sqldmoTypeLib.SQLServerClass();
			server.ApplicationName=CompareDatabaseOptionDlg.m_SQLDatabase1.Name;
			server.HostName = CompareDatabaseOptionDlg.m_SQLDatabase1.Name;

			strMsg = "Syntax check Succeed!";

			bool bRet=true;

			int nCount = strSQL.Length + 100;

			try
			{

				CompareDatabaseOptionDlg.m_SQLDatabase1.ExecuteImmediate(strSQL, sqldmoTypeLib.SQLDMO_EXEC_TYPE.SQLDMOExec_NoExec, nCount);
			}
			catch(Exception e)
			{
				strMsg = e.Message;
				bRet = false;
			}
			
			return bRet;
		
		}

		/// <summary>
		/// Switches the sort list to checkboxes, fills it with the first table's sortable columns
		/// (all unchecked, each with its data type under the relabelled header) and enables the
		/// move buttons. The ORDER BY fragment is not rebuilt here, so it keeps its previous text
		/// until a row is checked or moved.
		/// </summary>
		private void radioBtnUseSpecifiedOrder_CheckedChanged(object sender, System.EventArgs e)
		{
			listViewOrder.CheckBoxes = true;
			comboBoxIndex.Enabled = false;
			listViewOrder.Items.Clear();

			string					strName="";
			string					strDataType="";

			for(int i=1;i<=m_table1.Columns.Count;i++)
			{
				strName = m_table1.Columns.Item(i).Name;
				strDataType = m_table1.Columns.Item(i).Datatype;

				if(!IsValidSortDataType(strDataType))
					continue;

				ListViewItem item = new ListViewItem(strName);

				ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
				subItem.Text = strDataType;
				item.SubItems.Add(subItem);

				listViewOrder.Items.Add(item);
			}
			btnMoveDownSortCol.Enabled = true;
			btnMoveUpSortCol.Enabled = true;
			colHdrSortOrder.Text = "Data Type";
	
		}

		/// <summary>
		/// Returns to index mode by selecting the first index and calling the combo handler
		/// directly, which rebuilds the sort list and ORDER BY even when the selection did not
		/// change. The move buttons are disabled because index order is fixed.
		/// </summary>
		private void radioBtnUseIndex_CheckedChanged(object sender, System.EventArgs e)
		{
			listViewOrder.CheckBoxes = false;
			comboBoxIndex.Enabled = true;
			comboBoxIndex.SelectedIndex = 0;
			
			this.comboBoxIndex_SelectedIndexChanged(sender,e);

			btnMoveDownSortCol.Enabled = false;
			btnMoveUpSortCol.Enabled  = false;
			colHdrSortOrder.Text = "Sort Order";

		}

		/// <summary>
		/// Lays the controls out from the client size: Compare and Cancel are centred 20 apart at
		/// the bottom, the editor fills from y 224 down to just above them, and the two lists share
		/// the width left after 216 of fixed margins and buttons. At the designer size of 600 x
		/// 413, this gives lists 192 wide, buttons at y 384 and an editor 152 high.
		/// </summary>
		private void ChooseTableColumnsToCompareDlg_Resize(object sender, System.EventArgs e)
		{
			Size sClientSize = this.ClientSize;

			int nLeft = 0;
			int nListWidth = 0;
			int nTop = 0;
			nLeft = (sClientSize.Width - 20 - btnCancel.Width - btnCompare.Width)/2;
			nListWidth = 0;
			nTop = sClientSize.Height-6-btnCancel.Height;

			btnCompare.Bounds = new Rectangle(
				nLeft,
				nTop,
				btnCompare.Width,btnCompare.Height);
			btnCancel.Bounds = new Rectangle(
				nLeft+btnCompare.Width+20,
				nTop,
				btnCancel.Width,btnCancel.Height);
		
			nLeft = 8;
			nTop = 224;
		
			syntaxColoredEditor1.Bounds = new Rectangle(
				nLeft,
				nTop,
				sClientSize.Width-16,
				sClientSize.Height - nTop-6-btnCancel.Height-8);
		
			nLeft = 8;
			nListWidth = (sClientSize.Width - 8 -128-16-56-8)/2;
			
			
			//Column selection
			listViewColumns.Bounds = new Rectangle(8,24,nListWidth,176);
			// Headers split the list width minus 18 in a 3:2 ratio; for example, 174 gives 104 and
			// 69.
			colHdrColName.Width = (listViewColumns.Width - 18)*3/5;
			colHdrDataType.Width = (listViewColumns.Width - 18)*2/5;

			// The column move buttons sit 8 to the right of the column list, inside the 56 gap
			// before the sort controls.
			btnColMoveUp.Bounds = new Rectangle(8+nListWidth+8,72,btnColMoveUp.Width,btnColMoveUp.Height);
			btnColMoveDown.Bounds = new Rectangle(8+nListWidth+8,112,btnColMoveDown.Width,btnColMoveDown.Height);

			//Sort Selection
			comboBoxIndex.Bounds = new Rectangle(8+nListWidth+56,24,nListWidth,comboBoxIndex.Height);
			listViewOrder.Bounds = new Rectangle(8+nListWidth+56,56,nListWidth,144);

			colHdrSortColName.Width = (listViewOrder.Width - 18)*3/5;
			colHdrSortOrder.Width = (listViewOrder.Width - 18)*2/5;

			btnMoveUpSortCol.Bounds = new Rectangle(8+nListWidth+56+nListWidth+8,96,
				btnMoveUpSortCol.Width,btnMoveUpSortCol.Height);
			btnMoveDownSortCol.Bounds = new Rectangle(8+nListWidth+56+nListWidth+8,136,
				btnMoveDownSortCol.Width,btnMoveDownSortCol.Height);

			radioBtnUseIndex.Bounds = new Rectangle(8+nListWidth+56+nListWidth+16,24,
				radioBtnUseIndex.Width,radioBtnUseIndex.Height);
			radioBtnUseSpecifiedOrder.Bounds = new Rectangle(8+nListWidth+56+nListWidth+16,40,
				radioBtnUseSpecifiedOrder.Width,radioBtnUseSpecifiedOrder.Height);
			btnCheckSyntax.Bounds = new Rectangle(8+nListWidth+56+nListWidth+32,192,
				btnCheckSyntax.Width,btnCheckSyntax.Height);
		}
	}
}
