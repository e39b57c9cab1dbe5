/*
 * Shows a dialog where, for each of two SQL-DMO tables, the user picks which columns to select,
 * their order, and how rows are sorted: by one of the table's indexes or by chosen columns. Each
 * side keeps a SELECT ... FROM part and an ORDER BY part in fields. The check, move and index
 * handlers rebuild one part and then write both parts into that side's editor. The constructor
 * wires events, fills the lists through LoadConfig and builds both scripts. Compare parse-checks
 * both scripts against the static databases on CompareDatabaseOptionDlg, counts records, asks the
 * user to confirm and passes both scripts to TableDiffDlg.
 */
using System;
using System.Drawing;
using sqldmoTypeLib;
using System.ComponentModel;
using System.Windows.Forms;

namespace SQLDBCompare
{
	/// <summary>
	/// Summary description for SelectColumnsFromTwoTablesDlg.
	/// </summary>
	public class SelectColumnsFromTwoTablesDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelSearchScript1;
		private System.Windows.Forms.Label labelSortOrder1;
		private System.Windows.Forms.Label labelSelCol1;
		private System.Windows.Forms.ColumnHeader colHdrColName;
		private System.Windows.Forms.ColumnHeader colHdrDataType;
		private System.Windows.Forms.GroupBox config1;
		private System.Windows.Forms.Button btnCheckSyntax1;
		private System.Windows.Forms.Button btnCompare;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label labelSearchScript2;
		private System.Windows.Forms.Label labelSelCol2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Label labelSortOrder2;
		private System.Windows.Forms.RadioButton radioBtnUseSpecifiedOrder1;
		private System.Windows.Forms.RadioButton radioBtnUseIndex1;
		private System.Windows.Forms.Button btnMoveDownSortCol1;
		private System.Windows.Forms.Button btnMoveUpSortCol1;
		private System.Windows.Forms.Button btnColMoveDown1;
		private System.Windows.Forms.Button btnColMoveUp1;
		private System.Windows.Forms.ListView listViewOrder1;
		private System.Windows.Forms.ComboBox comboBoxIndex1;
		private System.Windows.Forms.ListView listViewColumns1;
		private System.Windows.Forms.Button btnMoveUpSortCol2;
		private System.Windows.Forms.ListView listViewOrder2;
		private System.Windows.Forms.ListView listViewColumns2;
		private System.Windows.Forms.Button btnCheckSyntax2;
		private System.Windows.Forms.Button btnColMoveDown2;
		private System.Windows.Forms.Button btnColMoveUp2;
		private System.Windows.Forms.Button btnMoveDownSortCol2;
		private System.Windows.Forms.ComboBox comboBoxIndex2;
		private System.Windows.Forms.RadioButton radioBtnUseSpecifiedOrder2;
		private System.Windows.Forms.RadioButton radioBtnUseIndex2;
		private SyntaxColoredEditor.SyntaxColoredEditor syntaxColoredEditor1;
		private SyntaxColoredEditor.SyntaxColoredEditor syntaxColoredEditor2;
		/// <summary>
		/// Each editor's text is always m_strSelectedCol + m_strSortOrder for its side. Any change
		/// to column choice, column order or sort order rebuilds both parts and overwrites whatever
		/// was typed into the editor.
		/// </summary>
		private string m_strSelectedCol1 = "";
		private string m_strSelectedCol2 = "";
		private string m_strSortOrder1 = "";
		private string m_strSortOrder2 = "";
		/// <summary>
		/// SQL-DMO table for the left side. Its Columns and Indexes collections are read with
		/// 1-based Item calls. Its Name goes into the FROM clause, the group caption, the count
		/// query and the call to TableDiffDlg.
		/// </summary>
		private sqldmoTypeLib._Table m_table1;
		/// <summary>
		/// Right-side counterpart of m_table1, always paired with database 2, syntaxColoredEditor2
		/// and the controls whose names end in 2.
		/// </summary>
		private sqldmoTypeLib._Table m_table2;
		/// <summary>
		/// Server names appear only in the group captions and the count messages, and are passed on
		/// to TableDiffDlg. No connection is made from them in this dialog.
		/// </summary>
		private string m_strServer1 = "";
		private string m_strServer2 = "";
		private System.Windows.Forms.ColumnHeader colHdrSortColName1;
		private System.Windows.Forms.ColumnHeader colHdrSortOrder1;
		private System.Windows.Forms.ColumnHeader colHdrSortColName2;
		private System.Windows.Forms.ColumnHeader colHdrSortOrder2;
		private GroupBox config2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The tables and server names are stored before InitializeComponent runs, because the
		/// handlers that LoadConfig triggers and the caption lines below read them. The editors
		/// take the static databases as they stand when the dialog is constructed.
		/// </summary>
		public SelectColumnsFromTwoTablesDlg(string strServer1, sqldmoTypeLib._Table table1, string strServer2, sqldmoTypeLib._Table table2)
		{
			//
			// Required for Windows Form Designer support
			//
			m_table1 = table1;
			m_table2 = table2;
			m_strServer1 = strServer1;
			m_strServer2 = strServer2;
			// InitializeComponent wires the event handlers, so it must run before LoadConfig.
			// Otherwise the checks set there would not build the sort lists and scripts.
			InitializeComponent();
			this.syntaxColoredEditor1.ColorSyntaxContent(true);
			// The editors, the syntax check and the record counts all use the static
			// CompareDatabaseOptionDlg.m_SQLDatabase1 and m_SQLDatabase2. Database 1 always pairs
			// with table1 and the left editor.
			this.syntaxColoredEditor1.SetWorkingDatabase(CompareDatabaseOptionDlg.m_SQLDatabase1);
			this.syntaxColoredEditor2.ColorSyntaxContent(true);
			this.syntaxColoredEditor2.SetWorkingDatabase(CompareDatabaseOptionDlg.m_SQLDatabase2);

			LoadConfig();

			// Replaces the designer's placeholder group captions with each side's table name and
			// server, so the user can tell the two sides apart.
			this.config1.Text =  "Config Table " + m_table1.Name + " on " + m_strServer1;
			this.config2.Text =  "Config Table " + m_table2.Name + " on " + m_strServer2;

			// Mono raises no ItemCheck for the columns checked before the lists are shown, so the
			// SELECT parts are built here from them.
			GetScriptAfterSelectColumnOrder1Changed();
			GetScriptAfterSelectColumnOrder2Changed();
			// The two GetScriptAfterSelectColumnOrder calls above already end by displaying their
			// script, so these calls write the same combined text again.
			DisplaySQLScript1();
			DisplaySQLScript2();
			this.Text = "Select Columns To Compare from Two Tables Dialog";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectColumnsFromTwoTablesDlg));
            this.labelSearchScript1 = new System.Windows.Forms.Label();
            this.labelSortOrder1 = new System.Windows.Forms.Label();
            this.labelSelCol1 = new System.Windows.Forms.Label();
            this.radioBtnUseSpecifiedOrder1 = new System.Windows.Forms.RadioButton();
            this.radioBtnUseIndex1 = new System.Windows.Forms.RadioButton();
            this.btnMoveDownSortCol1 = new System.Windows.Forms.Button();
            this.btnMoveUpSortCol1 = new System.Windows.Forms.Button();
            this.btnColMoveDown1 = new System.Windows.Forms.Button();
            this.btnColMoveUp1 = new System.Windows.Forms.Button();
            this.listViewOrder1 = new System.Windows.Forms.ListView();
            this.colHdrSortColName1 = new System.Windows.Forms.ColumnHeader();
            this.colHdrSortOrder1 = new System.Windows.Forms.ColumnHeader();
            this.comboBoxIndex1 = new System.Windows.Forms.ComboBox();
            this.listViewColumns1 = new System.Windows.Forms.ListView();
            this.colHdrColName = new System.Windows.Forms.ColumnHeader();
            this.colHdrDataType = new System.Windows.Forms.ColumnHeader();
            this.config1 = new System.Windows.Forms.GroupBox();
            this.btnCheckSyntax1 = new System.Windows.Forms.Button();
            this.syntaxColoredEditor1 = new SyntaxColoredEditor.SyntaxColoredEditor();
            this.syntaxColoredEditor2 = new SyntaxColoredEditor.SyntaxColoredEditor();
            this.btnCompare = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelSearchScript2 = new System.Windows.Forms.Label();
            this.labelSelCol2 = new System.Windows.Forms.Label();
            this.btnMoveUpSortCol2 = new System.Windows.Forms.Button();
            this.listViewOrder2 = new System.Windows.Forms.ListView();
            this.colHdrSortColName2 = new System.Windows.Forms.ColumnHeader();
            this.colHdrSortOrder2 = new System.Windows.Forms.ColumnHeader();
            this.listViewColumns2 = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.config2 = new System.Windows.Forms.GroupBox();
            this.btnColMoveUp2 = new System.Windows.Forms.Button();
            this.btnColMoveDown2 = new System.Windows.Forms.Button();
            this.btnMoveDownSortCol2 = new System.Windows.Forms.Button();
            this.labelSortOrder2 = new System.Windows.Forms.Label();
            this.comboBoxIndex2 = new System.Windows.Forms.ComboBox();
            this.radioBtnUseSpecifiedOrder2 = new System.Windows.Forms.RadioButton();
            this.radioBtnUseIndex2 = new System.Windows.Forms.RadioButton();
            this.btnCheckSyntax2 = new System.Windows.Forms.Button();
            this.config1.SuspendLayout();
            this.config2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSearchScript1
            // 
            this.labelSearchScript1.Location = new System.Drawing.Point(8, 208);
            this.labelSearchScript1.Name = "labelSearchScript1";
            this.labelSearchScript1.Size = new System.Drawing.Size(72, 16);
            this.labelSearchScript1.TabIndex = 28;
            this.labelSearchScript1.Text = "Search Script";
            // 
            // labelSortOrder1
            // 
            this.labelSortOrder1.Location = new System.Drawing.Point(192, 56);
            this.labelSortOrder1.Name = "labelSortOrder1";
            this.labelSortOrder1.Size = new System.Drawing.Size(64, 16);
            this.labelSortOrder1.TabIndex = 27;
            this.labelSortOrder1.Text = "Sort Order";
            // 
            // labelSelCol1
            // 
            this.labelSelCol1.Location = new System.Drawing.Point(8, 16);
            this.labelSelCol1.Name = "labelSelCol1";
            this.labelSelCol1.Size = new System.Drawing.Size(112, 16);
            this.labelSelCol1.TabIndex = 26;
            this.labelSelCol1.Text = "Selected Columns";
            // 
            // radioBtnUseSpecifiedOrder1
            // 
            this.radioBtnUseSpecifiedOrder1.Location = new System.Drawing.Point(200, 32);
            this.radioBtnUseSpecifiedOrder1.Name = "radioBtnUseSpecifiedOrder1";
            this.radioBtnUseSpecifiedOrder1.Size = new System.Drawing.Size(128, 16);
            this.radioBtnUseSpecifiedOrder1.TabIndex = 25;
            this.radioBtnUseSpecifiedOrder1.Text = "User Specified Order";
            this.radioBtnUseSpecifiedOrder1.CheckedChanged += new System.EventHandler(this.radioBtnUseSpecifiedOrder1_CheckedChanged);
            // 
            // radioBtnUseIndex1
            // 
            this.radioBtnUseIndex1.Location = new System.Drawing.Point(200, 16);
            this.radioBtnUseIndex1.Name = "radioBtnUseIndex1";
            this.radioBtnUseIndex1.Size = new System.Drawing.Size(112, 16);
            this.radioBtnUseIndex1.TabIndex = 24;
            this.radioBtnUseIndex1.Text = "Use Index";
            this.radioBtnUseIndex1.CheckedChanged += new System.EventHandler(this.radioBtnUseIndex1_CheckedChanged);
            // 
            // btnMoveDownSortCol1
            // 
            this.btnMoveDownSortCol1.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDownSortCol1.Image")));
            this.btnMoveDownSortCol1.Location = new System.Drawing.Point(360, 144);
            this.btnMoveDownSortCol1.Name = "btnMoveDownSortCol1";
            this.btnMoveDownSortCol1.Size = new System.Drawing.Size(24, 32);
            this.btnMoveDownSortCol1.TabIndex = 23;
            this.btnMoveDownSortCol1.Click += new System.EventHandler(this.btnMoveDownSortCol1_Click);
            // 
            // btnMoveUpSortCol1
            // 
            this.btnMoveUpSortCol1.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUpSortCol1.Image")));
            this.btnMoveUpSortCol1.Location = new System.Drawing.Point(360, 104);
            this.btnMoveUpSortCol1.Name = "btnMoveUpSortCol1";
            this.btnMoveUpSortCol1.Size = new System.Drawing.Size(24, 32);
            this.btnMoveUpSortCol1.TabIndex = 22;
            this.btnMoveUpSortCol1.Click += new System.EventHandler(this.btnMoveUpSortCol1_Click);
            // 
            // btnColMoveDown1
            // 
            this.btnColMoveDown1.Image = ((System.Drawing.Image)(resources.GetObject("btnColMoveDown1.Image")));
            this.btnColMoveDown1.Location = new System.Drawing.Point(168, 128);
            this.btnColMoveDown1.Name = "btnColMoveDown1";
            this.btnColMoveDown1.Size = new System.Drawing.Size(24, 32);
            this.btnColMoveDown1.TabIndex = 21;
            this.btnColMoveDown1.Click += new System.EventHandler(this.btnColMoveDown1_Click);
            // 
            // btnColMoveUp1
            // 
            this.btnColMoveUp1.Image = ((System.Drawing.Image)(resources.GetObject("btnColMoveUp1.Image")));
            this.btnColMoveUp1.Location = new System.Drawing.Point(168, 88);
            this.btnColMoveUp1.Name = "btnColMoveUp1";
            this.btnColMoveUp1.Size = new System.Drawing.Size(24, 32);
            this.btnColMoveUp1.TabIndex = 20;
            this.btnColMoveUp1.Click += new System.EventHandler(this.btnColMoveUp1_Click);
            // 
            // listViewOrder1
            // 
            this.listViewOrder1.CheckBoxes = true;
            this.listViewOrder1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHdrSortColName1,
            this.colHdrSortOrder1});
            this.listViewOrder1.FullRowSelect = true;
            this.listViewOrder1.GridLines = true;
            this.listViewOrder1.Location = new System.Drawing.Point(200, 88);
            this.listViewOrder1.MultiSelect = false;
            this.listViewOrder1.Name = "listViewOrder1";
            this.listViewOrder1.Size = new System.Drawing.Size(152, 104);
            this.listViewOrder1.TabIndex = 19;
            this.listViewOrder1.View = System.Windows.Forms.View.List;
            this.listViewOrder1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewOrder1_ItemCheck);
            // 
            // colHdrSortColName1
            // 
            this.colHdrSortColName1.Text = "Column Name";
            this.colHdrSortColName1.Width = 79;
            // 
            // colHdrSortOrder1
            // 
            this.colHdrSortOrder1.Text = "Sort Order";
            this.colHdrSortOrder1.Width = 69;
            // 
            // comboBoxIndex1
            // 
            this.comboBoxIndex1.Location = new System.Drawing.Point(256, 56);
            this.comboBoxIndex1.Name = "comboBoxIndex1";
            this.comboBoxIndex1.Size = new System.Drawing.Size(128, 21);
            this.comboBoxIndex1.TabIndex = 18;
            this.comboBoxIndex1.SelectedIndexChanged += new System.EventHandler(this.comboBoxIndex1_SelectedIndexChanged);
            // 
            // listViewColumns1
            // 
            this.listViewColumns1.CheckBoxes = true;
            this.listViewColumns1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHdrColName,
            this.colHdrDataType});
            this.listViewColumns1.FullRowSelect = true;
            this.listViewColumns1.GridLines = true;
            this.listViewColumns1.Location = new System.Drawing.Point(8, 32);
            this.listViewColumns1.MultiSelect = false;
            this.listViewColumns1.Name = "listViewColumns1";
            this.listViewColumns1.Size = new System.Drawing.Size(152, 160);
            this.listViewColumns1.TabIndex = 17;
            this.listViewColumns1.View = System.Windows.Forms.View.List;
            this.listViewColumns1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewColumns1_ItemCheck);
            // 
            // colHdrColName
            // 
            this.colHdrColName.Text = "Column Name";
            this.colHdrColName.Width = 83;
            // 
            // colHdrDataType
            // 
            this.colHdrDataType.Text = "Data Type";
            this.colHdrDataType.Width = 64;
            // 
            // config1
            // 
            this.config1.Controls.Add(this.labelSelCol1);
            this.config1.Controls.Add(this.listViewColumns1);
            this.config1.Controls.Add(this.btnColMoveUp1);
            this.config1.Controls.Add(this.btnColMoveDown1);
            this.config1.Controls.Add(this.listViewOrder1);
            this.config1.Controls.Add(this.btnMoveUpSortCol1);
            this.config1.Controls.Add(this.btnMoveDownSortCol1);
            this.config1.Controls.Add(this.labelSortOrder1);
            this.config1.Controls.Add(this.comboBoxIndex1);
            this.config1.Controls.Add(this.radioBtnUseSpecifiedOrder1);
            this.config1.Controls.Add(this.radioBtnUseIndex1);
            this.config1.Controls.Add(this.labelSearchScript1);
            this.config1.Controls.Add(this.btnCheckSyntax1);
            this.config1.Controls.Add(this.syntaxColoredEditor1);
            this.config1.Location = new System.Drawing.Point(0, 0);
            this.config1.Name = "config1";
            this.config1.Size = new System.Drawing.Size(392, 392);
            this.config1.TabIndex = 29;
            this.config1.TabStop = false;
            this.config1.Text = "Figure Table1";
            // 
            // btnCheckSyntax1
            // 
            this.btnCheckSyntax1.Location = new System.Drawing.Point(216, 200);
            this.btnCheckSyntax1.Name = "btnCheckSyntax1";
            this.btnCheckSyntax1.Size = new System.Drawing.Size(96, 23);
            this.btnCheckSyntax1.TabIndex = 30;
            this.btnCheckSyntax1.Text = "CheckSyntax";
            this.btnCheckSyntax1.Click += new System.EventHandler(this.btnCheckSyntax1_Click);
            // 
            // syntaxColoredEditor1
            // 
            this.syntaxColoredEditor1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.syntaxColoredEditor1.EnableCheckSyntaxButton = true;
            this.syntaxColoredEditor1.Location = new System.Drawing.Point(3, 229);
            this.syntaxColoredEditor1.Name = "syntaxColoredEditor1";
            this.syntaxColoredEditor1.PrintHeader = "Printed by Best AlriRen SyntaxColoredEditor";
            this.syntaxColoredEditor1.ReadOnly = false;
            this.syntaxColoredEditor1.ShowRunButton = true;
            this.syntaxColoredEditor1.Size = new System.Drawing.Size(386, 160);
            this.syntaxColoredEditor1.StatusBarVisible = false;
            this.syntaxColoredEditor1.TabIndex = 32;
            this.syntaxColoredEditor1.TextContent = "";
            this.syntaxColoredEditor1.ToolBarVisible = false;
            // 
            // syntaxColoredEditor2
            // 
            this.syntaxColoredEditor2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.syntaxColoredEditor2.EnableCheckSyntaxButton = true;
            this.syntaxColoredEditor2.Location = new System.Drawing.Point(3, 229);
            this.syntaxColoredEditor2.Name = "syntaxColoredEditor2";
            this.syntaxColoredEditor2.PrintHeader = "Printed by Best AlriRen SyntaxColoredEditor";
            this.syntaxColoredEditor2.ReadOnly = false;
            this.syntaxColoredEditor2.ShowRunButton = true;
            this.syntaxColoredEditor2.Size = new System.Drawing.Size(386, 160);
            this.syntaxColoredEditor2.StatusBarVisible = false;
            this.syntaxColoredEditor2.TabIndex = 31;
            this.syntaxColoredEditor2.TextContent = "";
            this.syntaxColoredEditor2.ToolBarVisible = false;
            // 
            // btnCompare
            // 
            this.btnCompare.Location = new System.Drawing.Point(312, 400);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.TabIndex = 31;
            this.btnCompare.Text = "Compare";
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(408, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelSearchScript2
            // 
            this.labelSearchScript2.Location = new System.Drawing.Point(8, 208);
            this.labelSearchScript2.Name = "labelSearchScript2";
            this.labelSearchScript2.Size = new System.Drawing.Size(72, 16);
            this.labelSearchScript2.TabIndex = 37;
            this.labelSearchScript2.Text = "Search Script";
            // 
            // labelSelCol2
            // 
            this.labelSelCol2.Location = new System.Drawing.Point(8, 16);
            this.labelSelCol2.Name = "labelSelCol2";
            this.labelSelCol2.Size = new System.Drawing.Size(96, 16);
            this.labelSelCol2.TabIndex = 36;
            this.labelSelCol2.Text = "Selected Columns";
            // 
            // btnMoveUpSortCol2
            // 
            this.btnMoveUpSortCol2.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUpSortCol2.Image")));
            this.btnMoveUpSortCol2.Location = new System.Drawing.Point(360, 104);
            this.btnMoveUpSortCol2.Name = "btnMoveUpSortCol2";
            this.btnMoveUpSortCol2.Size = new System.Drawing.Size(24, 32);
            this.btnMoveUpSortCol2.TabIndex = 35;
            this.btnMoveUpSortCol2.Click += new System.EventHandler(this.btnMoveUpSortCol2_Click);
            // 
            // listViewOrder2
            // 
            this.listViewOrder2.CheckBoxes = true;
            this.listViewOrder2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHdrSortColName2,
            this.colHdrSortOrder2});
            this.listViewOrder2.FullRowSelect = true;
            this.listViewOrder2.GridLines = true;
            this.listViewOrder2.Location = new System.Drawing.Point(200, 88);
            this.listViewOrder2.MultiSelect = false;
            this.listViewOrder2.Name = "listViewOrder2";
            this.listViewOrder2.Size = new System.Drawing.Size(152, 104);
            this.listViewOrder2.TabIndex = 34;
            this.listViewOrder2.View = System.Windows.Forms.View.List;
            this.listViewOrder2.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewOrder2_ItemCheck);
            // 
            // colHdrSortColName2
            // 
            this.colHdrSortColName2.Text = "Column Name";
            this.colHdrSortColName2.Width = 79;
            // 
            // colHdrSortOrder2
            // 
            this.colHdrSortOrder2.Text = "Sort Order";
            this.colHdrSortOrder2.Width = 69;
            // 
            // listViewColumns2
            // 
            this.listViewColumns2.CheckBoxes = true;
            this.listViewColumns2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listViewColumns2.FullRowSelect = true;
            this.listViewColumns2.GridLines = true;
            this.listViewColumns2.Location = new System.Drawing.Point(8, 32);
            this.listViewColumns2.MultiSelect = false;
            this.listViewColumns2.Name = "listViewColumns2";
            this.listViewColumns2.Size = new System.Drawing.Size(152, 160);
            this.listViewColumns2.TabIndex = 33;
            this.listViewColumns2.View = System.Windows.Forms.View.List;
            this.listViewColumns2.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewColumns2_ItemCheck);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Column Name";
            this.columnHeader3.Width = 83;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Data Type";
            this.columnHeader4.Width = 64;
            // 
            // config2
            // 
            this.config2.Controls.Add(this.labelSelCol2);
            this.config2.Controls.Add(this.listViewColumns2);
            this.config2.Controls.Add(this.btnColMoveUp2);
            this.config2.Controls.Add(this.btnColMoveDown2);
            this.config2.Controls.Add(this.listViewOrder2);
            this.config2.Controls.Add(this.btnMoveUpSortCol2);
            this.config2.Controls.Add(this.btnMoveDownSortCol2);
            this.config2.Controls.Add(this.labelSortOrder2);
            this.config2.Controls.Add(this.comboBoxIndex2);
            this.config2.Controls.Add(this.radioBtnUseSpecifiedOrder2);
            this.config2.Controls.Add(this.radioBtnUseIndex2);
            this.config2.Controls.Add(this.labelSearchScript2);
            this.config2.Controls.Add(this.btnCheckSyntax2);
            this.config2.Controls.Add(this.syntaxColoredEditor2);
            this.config2.Location = new System.Drawing.Point(400, 0);
            this.config2.Name = "config2";
            this.config2.Size = new System.Drawing.Size(392, 392);
            this.config2.TabIndex = 38;
            this.config2.TabStop = false;
            this.config2.Text = "Figure Table2";
            // 
            // btnColMoveUp2
            // 
            this.btnColMoveUp2.Image = ((System.Drawing.Image)(resources.GetObject("btnColMoveUp2.Image")));
            this.btnColMoveUp2.Location = new System.Drawing.Point(168, 88);
            this.btnColMoveUp2.Name = "btnColMoveUp2";
            this.btnColMoveUp2.Size = new System.Drawing.Size(24, 32);
            this.btnColMoveUp2.TabIndex = 20;
            this.btnColMoveUp2.Click += new System.EventHandler(this.btnColMoveUp2_Click);
            // 
            // btnColMoveDown2
            // 
            this.btnColMoveDown2.Image = ((System.Drawing.Image)(resources.GetObject("btnColMoveDown2.Image")));
            this.btnColMoveDown2.Location = new System.Drawing.Point(168, 128);
            this.btnColMoveDown2.Name = "btnColMoveDown2";
            this.btnColMoveDown2.Size = new System.Drawing.Size(24, 32);
            this.btnColMoveDown2.TabIndex = 21;
            this.btnColMoveDown2.Click += new System.EventHandler(this.btnColMoveDown2_Click);
            // 
            // btnMoveDownSortCol2
            // 
            this.btnMoveDownSortCol2.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDownSortCol2.Image")));
            this.btnMoveDownSortCol2.Location = new System.Drawing.Point(360, 144);
            this.btnMoveDownSortCol2.Name = "btnMoveDownSortCol2";
            this.btnMoveDownSortCol2.Size = new System.Drawing.Size(24, 32);
            this.btnMoveDownSortCol2.TabIndex = 23;
            this.btnMoveDownSortCol2.Click += new System.EventHandler(this.btnMoveDownSortCol2_Click);
            // 
            // labelSortOrder2
            // 
            this.labelSortOrder2.Location = new System.Drawing.Point(192, 56);
            this.labelSortOrder2.Name = "labelSortOrder2";
            this.labelSortOrder2.Size = new System.Drawing.Size(64, 16);
            this.labelSortOrder2.TabIndex = 27;
            this.labelSortOrder2.Text = "Sort Order";
            // 
            // comboBoxIndex2
            // 
            this.comboBoxIndex2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIndex2.Location = new System.Drawing.Point(256, 56);
            this.comboBoxIndex2.Name = "comboBoxIndex2";
            this.comboBoxIndex2.Size = new System.Drawing.Size(128, 21);
            this.comboBoxIndex2.TabIndex = 18;
            this.comboBoxIndex2.SelectedIndexChanged += new System.EventHandler(this.comboBoxIndex2_SelectedIndexChanged);
            // 
            // radioBtnUseSpecifiedOrder2
            // 
            this.radioBtnUseSpecifiedOrder2.Location = new System.Drawing.Point(200, 32);
            this.radioBtnUseSpecifiedOrder2.Name = "radioBtnUseSpecifiedOrder2";
            this.radioBtnUseSpecifiedOrder2.Size = new System.Drawing.Size(128, 16);
            this.radioBtnUseSpecifiedOrder2.TabIndex = 25;
            this.radioBtnUseSpecifiedOrder2.Text = "User Specified Order";
            this.radioBtnUseSpecifiedOrder2.CheckedChanged += new System.EventHandler(this.radioBtnUseSpecifiedOrder2_CheckedChanged);
            // 
            // radioBtnUseIndex2
            // 
            this.radioBtnUseIndex2.Location = new System.Drawing.Point(200, 16);
            this.radioBtnUseIndex2.Name = "radioBtnUseIndex2";
            this.radioBtnUseIndex2.Size = new System.Drawing.Size(112, 16);
            this.radioBtnUseIndex2.TabIndex = 24;
            this.radioBtnUseIndex2.Text = "Use Index";
            this.radioBtnUseIndex2.CheckedChanged += new System.EventHandler(this.radioBtnUseIndex2_CheckedChanged);
            // 
            // btnCheckSyntax2
            // 
            this.btnCheckSyntax2.Location = new System.Drawing.Point(216, 200);
            this.btnCheckSyntax2.Name = "btnCheckSyntax2";
            this.btnCheckSyntax2.Size = new System.Drawing.Size(96, 24);
            this.btnCheckSyntax2.TabIndex = 30;
            this.btnCheckSyntax2.Text = "CheckSyntax";
            this.btnCheckSyntax2.Click += new System.EventHandler(this.btnCheckSyntax2_Click);
            // 
            // SelectColumnsFromTwoTablesDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(792, 429);
            this.Controls.Add(this.config2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCompare);
            this.Controls.Add(this.config1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelectColumnsFromTwoTablesDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SelectColumnsFromTwoTablesDlg";
            this.Resize += new System.EventHandler(this.SelectColumnsFromTwoTablesDlg_Resize);
            this.config1.ResumeLayout(false);
            this.config2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Moves the highlighted column one row up in the left select list. A missing selection
		/// shows a warning, and the top row stays where it is. The check state is carried over, so
		/// the column stays in or out of the SELECT, and the script is rebuilt explicitly
		/// afterwards.
		/// </summary>
		private void btnColMoveUp1_Click(object sender, System.EventArgs e)
		{
			if(listViewColumns1.SelectedItems.Count==1)
			{
				ListViewItem item = listViewColumns1.SelectedItems[0];
				int iIndex = item.Index;
				if(iIndex > 0)
				{
					string strColName = item.Text;
					// SubItems[1] is the data type that LoadConfig adds to every row, so this
					// index always exists for rows in this list.
					string strDataType = item.SubItems[1].Text;
					bool bCheck = item.Checked;
					ListViewItem itemNew = new ListViewItem(strColName);
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					itemNew.SubItems.Add(subItem);
					itemNew.Checked = bCheck;
					// A copy carrying the text, data-type subitem and checked state is inserted
					// above, then the original is removed. Inserting at iIndex - 1 pushes the
					// original to iIndex + 1, and removing it leaves the copy at iIndex - 1.
					this.listViewColumns1.Items.Insert(iIndex - 1, itemNew);
					item.Remove();
					this.GetScriptAfterSelectColumnOrder1Changed();
				}				
			}
			else
			{
				MessageBox.Show("Please highlight a Column that you want to move up first!", "Warning");
			}
		}

		/// <summary>
		/// Moves the highlighted column one row down. The last row stays where it is, and a missing
		/// selection shows a warning. The copy gets the same text, data type and check state as the
		/// row it replaces.
		/// </summary>
		private void btnColMoveDown1_Click(object sender, System.EventArgs e)
		{
			if(listViewColumns1.SelectedItems.Count==1)
			{
				ListViewItem item = listViewColumns1.SelectedItems[0];
				int iIndex = item.Index;
				if(iIndex < this.listViewColumns1.Items.Count - 1)
				{
					string strColName = item.Text;
					string strDataType = item.SubItems[1].Text;
					bool bCheck = item.Checked;
					ListViewItem itemNew = new ListViewItem(strColName);
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					itemNew.Checked = bCheck;
					itemNew.SubItems.Add(subItem);
					// The original item still sits at iIndex, so inserting at iIndex + 2 places
					// the copy after the next row. For [A, B, C], moving A inserts at 2, giving
					// [A, B, A', C]; removing A leaves [B, A', C]. When iIndex is Count - 2, the
					// position equals Count and Insert appends.
					this.listViewColumns1.Items.Insert(iIndex + 2, itemNew);
					item.Remove();
					this.GetScriptAfterSelectColumnOrder1Changed();
				}				
			}
			else
			{
				MessageBox.Show("Please highlight a Column that you want to move down first!", "Warning");
			}
		}

		/// <summary>
		/// Rebuilds the left sort list from the chosen index. SelectedIndex is -1 when nothing is
		/// chosen. That can happen because this combo keeps the default editable style, unlike
		/// comboBoxIndex2. In that case the list and script are left untouched.
		/// </summary>
		private void comboBoxIndex1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iIndex = this.comboBoxIndex1.SelectedIndex;
			if(iIndex >= 0)
			{
				this.listViewOrder1.Items.Clear();
				// The index defines the full order, so checkboxes are turned off and every listed
				// column is used.
				this.listViewOrder1.CheckBoxes = false;
				// The combo position is 0-based, while SQL-DMO collections are 1-based, so combo
				// entry n is Indexes.Item(n + 1).
				for (int  i = 1; i <= m_table1.Indexes.Count; i++)
				{
					// Choosing the second entry gives iIndex 1, so the loop stops at i = 2 and
					// reads Indexes.Item(2). If no i matches, the list stays empty and the rebuild
					// below drops the ORDER BY clause.
					if(i == iIndex + 1)
					{
						_Index2 index = (_Index2)m_table1.Indexes.Item(i);
						string strColName="";
						string strDirection="";
						_Column col;
						// ListIndexedColumns is called again on each pass, both for Count and for
						// Item(j). The index's key order becomes the row order in the list, and
						// that becomes the ORDER BY order.
						for(int j = 1; j <= index.ListIndexedColumns().Count; j++)
						{
							col = (_Column)index.ListIndexedColumns().Item(j);
							strColName = col.Name;
							// The second subitem holds ASC or DESC as defined in the index. In Use
							// Index mode the list has no checkboxes, because every indexed column
							// is part of the order.
							if(index.GetIndexedColumnDESC(strColName))
							{
								strDirection = "DESC";
							}
							else
							{
								strDirection = "ASC";
							}
							ListViewItem item = new ListViewItem(strColName);
							ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
							subItem.Text = strDirection;
							item.SubItems.Add(subItem);
							this.listViewOrder1.Items.Add(item);
						}
						break;
					}
				}
				// Example: an index on column a ascending and column b descending yields the rows
				// a/ASC and b/DESC. The rebuild turns them into ORDER BY [a] ASC, [b] DESC.
				this.GetScriptAfterSortColumnOrder1Changed();
			}
		}

		/// <summary>
		/// Moves the highlighted sort column up one row. Use Index mode disables this button, so it
		/// runs for the user-specified list. There SubItems[1] holds the data type, and the check
		/// state decides whether the column is in the ORDER BY.
		/// </summary>
		private void btnMoveUpSortCol1_Click(object sender, System.EventArgs e)
		{
			if(listViewOrder1.SelectedItems.Count==1)
			{
				ListViewItem item = listViewOrder1.SelectedItems[0];
				int iIndex = item.Index;
				if(iIndex > 0)
				{
					string strColName = item.Text;
					string strDataType = item.SubItems[1].Text;
					bool bCheck = item.Checked;
					ListViewItem itemNew = new ListViewItem(strColName);
					itemNew.Checked = bCheck;
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					itemNew.SubItems.Add(subItem);
					// The copy goes in above and the original is then removed, as in
					// btnColMoveUp1_Click. The rebuild that follows reads the checked rows in
					// their new order.
					this.listViewOrder1.Items.Insert(iIndex - 1, itemNew);
					item.Remove();
					this.GetScriptAfterSortColumnOrder1Changed();
				}				
			}
			else
			{
				MessageBox.Show("Please highlight a Column that you want to move down first!", "Warning");
			}
		}

		/// <summary>
		/// Moves the highlighted sort column down one row. The last row is left in place, and the
		/// copy keeps the original's check state and data type.
		/// </summary>
		private void btnMoveDownSortCol1_Click(object sender, System.EventArgs e)
		{
			if(listViewOrder1.SelectedItems.Count==1)
			{
				ListViewItem item = listViewOrder1.SelectedItems[0];
				int iIndex = item.Index;
				if(iIndex < this.listViewOrder1.Items.Count - 1)
				{
					string strColName = item.Text;
					string strDataType = item.SubItems[1].Text;
					ListViewItem itemNew = new ListViewItem(strColName);
					itemNew.Checked = item.Checked;
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					itemNew.SubItems.Add(subItem);
					// Same insert-then-remove move as btnColMoveDown1_Click. The copy lands after
					// the next row, and removing the original shifts it to iIndex + 1.
					this.listViewOrder1.Items.Insert(iIndex + 2, itemNew);
					item.Remove();
					this.GetScriptAfterSortColumnOrder1Changed();
				}				
			}
			else
			{
				MessageBox.Show("Please highlight a Column that you want to move up first!", "Warning");
			}
		}

		/// <summary>
		/// Parse-checks whatever is currently in the left editor, including hand edits, against
		/// database 1. It then shows either the success text or the error message returned by
		/// IsValidGenericSQL.
		/// </summary>
		private void btnCheckSyntax1_Click(object sender, System.EventArgs e)
		{
			string strMsg="";
			IsValidGenericSQL(this.syntaxColoredEditor1.TextContent, out strMsg, true);
			MessageBox.Show(strMsg);
		}

		/// <summary>
		/// The handler does not test Checked. CheckedChanged is raised both when this button is set
		/// and when it is cleared, so these steps also run when the user switches to the other
		/// mode.
		/// </summary>
		private void radioBtnUseIndex1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.listViewOrder1.CheckBoxes = false;
			this.comboBoxIndex1.Enabled = true;
			// Setting SelectedIndex to the value it already holds raises no SelectedIndexChanged.
			// The handler is therefore called directly so the index columns and ORDER BY text are
			// always refreshed. LoadConfig disables this button when the table has no indexes,
			// which keeps index 0 present.
			this.comboBoxIndex1.SelectedIndex = 0;
			this.comboBoxIndex1_SelectedIndexChanged(sender,  e);
			// The order comes from the index, so rows cannot be moved in this mode.
			this.btnMoveDownSortCol1.Enabled = false;
			this.btnMoveUpSortCol1.Enabled = false;
			this.colHdrSortOrder1.Text = "Sort Order";
		}

		private void radioBtnUseSpecifiedOrder1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checkboxes let the user pick which sortable columns join the ORDER BY. The second
			// column now shows the data type instead of a direction, and the header is relabeled
			// to match.
			this.listViewOrder1.CheckBoxes = true;
			this.comboBoxIndex1.Enabled = false;
			this.listViewOrder1.Items.Clear();
			string strName = "";
			string strDataType = "";
			ListViewItem item;
			// Columns are listed in the table's own collection order, not in the order set in the
			// select list. Each row is added unchecked, so no column is in the ORDER BY until the
			// user checks one.
			for(int i = 1; i <= m_table1.Columns.Count; i++)
			{
				strName = m_table1.Columns.Item(i).Name;
				strDataType =  m_table1.Columns.Item(i).Datatype;
				// SQL Server does not allow ORDER BY on text, ntext or image columns, so these are
				// left out of the sort list. The select list still offers them.
				if(this.IsValidSortDataType(strDataType))
				{
					item = new ListViewItem(strName);
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					item.SubItems.Add(subItem);
					this.listViewOrder1.Items.Add(item);
				}
			}
			// Turns the sort move buttons back on after Use Index mode disabled them.
			this.btnMoveDownSortCol1.Enabled = true;
			this.btnMoveUpSortCol1.Enabled = true;
			this.colHdrSortOrder1.Text = "Data Type";
		}

		/// <summary>
		/// Right-side copy of radioBtnUseIndex1_CheckedChanged. Like that handler, it does not test
		/// Checked, so it also runs when this button is cleared.
		/// </summary>
		private void radioBtnUseIndex2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.listViewOrder2.CheckBoxes = false;
			this.comboBoxIndex2.Enabled = true;
			// Called directly because assigning an unchanged SelectedIndex raises no event.
			// LoadConfig disables this button when there is no index.
			this.comboBoxIndex2.SelectedIndex = 0;
			this.comboBoxIndex2_SelectedIndexChanged(sender,  e);
			this.btnMoveDownSortCol2.Enabled = false;
			this.btnMoveUpSortCol2.Enabled = false;
			this.colHdrSortOrder2.Text = "Sort Order";
		}

		/// <summary>
		/// Right-side copy of radioBtnUseSpecifiedOrder1_CheckedChanged. It adds an unchecked row
		/// for every column whose type IsValidSortDataType accepts, with the data type in the
		/// second column.
		/// </summary>
		private void radioBtnUseSpecifiedOrder2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.listViewOrder2.CheckBoxes = true;
			this.comboBoxIndex2.Enabled = false;
			this.listViewOrder2.Items.Clear();
			string strName = "";
			string strDataType = "";
			ListViewItem item;
			for(int i = 1; i <= m_table2.Columns.Count; i++)
			{
				strName = m_table2.Columns.Item(i).Name;
				strDataType =  m_table2.Columns.Item(i).Datatype;
				if(this.IsValidSortDataType(strDataType))
				{
					item = new ListViewItem(strName);
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					item.SubItems.Add(subItem);
					this.listViewOrder2.Items.Add(item);
				}
			}
			this.btnMoveDownSortCol2.Enabled = true;
			this.btnMoveUpSortCol2.Enabled = true;
			this.colHdrSortOrder2.Text = "Data Type";
		}

		/// <summary>
		/// Right-side version of btnColMoveUp1_Click. It moves the row in listViewColumns2 and
		/// rebuilds the SELECT part for table 2.
		/// </summary>
		private void btnColMoveUp2_Click(object sender, System.EventArgs e)
		{
			if(listViewColumns2.SelectedItems.Count==1)
			{
				ListViewItem item = listViewColumns2.SelectedItems[0];
				int iIndex = item.Index;
				if(iIndex > 0)
				{
					string strColName = item.Text;
					string strDataType = item.SubItems[1].Text;
					bool bCheck = item.Checked;
					ListViewItem itemNew = new ListViewItem(strColName);
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					itemNew.SubItems.Add(subItem);
					itemNew.Checked = bCheck;
					this.listViewColumns2.Items.Insert(iIndex - 1, itemNew);
					item.Remove();
					this.GetScriptAfterSelectColumnOrder2Changed();
				}				
			}
			else
			{
				MessageBox.Show("Please highlight a Column that you want to move up first!", "Warning");
			}
		}

		/// <summary>
		/// Right-side version of btnColMoveDown1_Click. It moves the row in listViewColumns2 and
		/// rebuilds the SELECT part for table 2.
		/// </summary>
		private void btnColMoveDown2_Click(object sender, System.EventArgs e)
		{
			if(listViewColumns2.SelectedItems.Count==1)
			{
				ListViewItem item = listViewColumns2.SelectedItems[0];
				int iIndex = item.Index;
				if(iIndex < this.listViewColumns2.Items.Count - 1)
				{
					string strColName = item.Text;
					string strDataType = item.SubItems[1].Text;
					bool bCheck = item.Checked;
					ListViewItem itemNew = new ListViewItem(strColName);
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					itemNew.Checked = bCheck;
					itemNew.SubItems.Add(subItem);
					// Insert-then-remove move: iIndex + 2 is one past the next row while the
					// original still occupies iIndex.
					this.listViewColumns2.Items.Insert(iIndex + 2, itemNew);
					item.Remove();
					this.GetScriptAfterSelectColumnOrder2Changed();
				}				
			}
			else
			{
				MessageBox.Show("Please highlight a Column that you want to move down first!", "Warning");
			}
		}

		/// <summary>
		/// Right-side version of btnMoveUpSortCol1_Click. It rebuilds the ORDER BY for table 2 from
		/// the new row order.
		/// </summary>
		private void btnMoveUpSortCol2_Click(object sender, System.EventArgs e)
		{
			if(listViewOrder2.SelectedItems.Count==1)
			{
				ListViewItem item = listViewOrder2.SelectedItems[0];
				int iIndex = item.Index;
				if(iIndex > 0)
				{
					string strColName = item.Text;
					string strDataType = item.SubItems[1].Text;
					bool bCheck = item.Checked;
					ListViewItem itemNew = new ListViewItem(strColName);
					itemNew.Checked = bCheck;
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					itemNew.SubItems.Add(subItem);
					this.listViewOrder2.Items.Insert(iIndex - 1, itemNew);
					item.Remove();
					this.GetScriptAfterSortColumnOrder2Changed();
				}				
			}
			else
			{
				MessageBox.Show("Please highlight a Column that you want to move down first!", "Warning");
			}
		}

		/// <summary>
		/// Right-side version of btnMoveDownSortCol1_Click. It rebuilds the ORDER BY for table 2
		/// from the new row order.
		/// </summary>
		private void btnMoveDownSortCol2_Click(object sender, System.EventArgs e)
		{
			if(listViewOrder2.SelectedItems.Count==1)
			{
				ListViewItem item = listViewOrder2.SelectedItems[0];
				int iIndex = item.Index;
				if(iIndex < this.listViewOrder2.Items.Count - 1)
				{
					string strColName = item.Text;
					string strDataType = item.SubItems[1].Text;
					ListViewItem itemNew = new ListViewItem(strColName);
					itemNew.Checked = item.Checked;
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = strDataType;
					itemNew.SubItems.Add(subItem);
					// Insert-then-remove move: iIndex + 2 is one past the next row while the
					// original still occupies iIndex.
					this.listViewOrder2.Items.Insert(iIndex + 2, itemNew);
					item.Remove();
					this.GetScriptAfterSortColumnOrder2Changed();
				}				
			}
			else
			{
				MessageBox.Show("Please highlight a Column that you want to move up first!", "Warning");
			}
		}

		/// <summary>
		/// Right-side version of comboBoxIndex1_SelectedIndexChanged. This combo is a DropDownList,
		/// so SelectedIndex is -1 only before anything is selected.
		/// </summary>
		private void comboBoxIndex2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iIndex = this.comboBoxIndex2.SelectedIndex;
			if(iIndex >= 0)
			{
				this.listViewOrder2.Items.Clear();
				this.listViewOrder2.CheckBoxes = false;
				// Combo entry n is Indexes.Item(n + 1), since SQL-DMO collections start at 1.
				for (int  i = 1; i <= m_table2.Indexes.Count; i++)
				{
					if(i == iIndex + 1)
					{
						_Index2 index = (_Index2)m_table2.Indexes.Item(i);
						string strColName="";
						string strDirection="";
						_Column col;
						for(int j = 1; j <= index.ListIndexedColumns().Count; j++)
						{
							// Each key column of the chosen index becomes one row, with ASC or
							// DESC taken from GetIndexedColumnDESC.
							col = (_Column)index.ListIndexedColumns().Item(j);
							strColName = col.Name;
							if(index.GetIndexedColumnDESC(strColName))
							{
								strDirection = "DESC";
							}
							else
							{
								strDirection = "ASC";
							}
							ListViewItem item = new ListViewItem(strColName);
							ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
							subItem.Text = strDirection;
							item.SubItems.Add(subItem);
							this.listViewOrder2.Items.Add(item);
						}
						break;
					}
				}
				this.GetScriptAfterSortColumnOrder2Changed();
			}
		}

		/// <summary>
		/// Parse-checks the right editor's current text against database 2, because bDB1 is false.
		/// </summary>
		private void btnCheckSyntax2_Click(object sender, System.EventArgs e)
		{
			string strMsg="";
			IsValidGenericSQL(this.syntaxColoredEditor2.TextContent, out strMsg, false);
			MessageBox.Show(strMsg);
		}

		/// <summary>
		/// Works from the text in both editors, so any hand edits made after the last rebuild are
		/// compared exactly as typed.
		/// </summary>
		private void btnCompare_Click(object sender, System.EventArgs e)
		{
			string strMsg="";
			// Both scripts must parse before any count query runs, so a syntax error is reported
			// before any record count or comparison prompt.
			if(!IsValidGenericSQL(this.syntaxColoredEditor1.TextContent, out strMsg, true))
			{
				MessageBox.Show(strMsg, "Syntax Error");
				return;
			}
			if(!IsValidGenericSQL(this.syntaxColoredEditor2.TextContent, out strMsg, false))
			{
				MessageBox.Show(strMsg, "Syntax Error");
				return;
			}


			int iMemberCount1 = -1;
			int iMemberCount2 = -1;
			// The text is lowered only for the join test. The count query below receives the
			// editor text with its original case.
			string strSqlText1 = syntaxColoredEditor1.TextContent.ToLower();
			// The lowered text is searched for "join" anywhere, even inside a name. A match skips
			// the record count and leaves the count at -1, meaning not counted.
			if(strSqlText1.IndexOf("join") < 0)   //not jointing the two table
			{
				// The count query gets the table name, the full script and database 1. Any
				// exception it raises is not inside the try block further down.
				iMemberCount1 = CompareDatabaseOptionDlg.GetRecordCountFromTableAndScript(m_table1.Name, syntaxColoredEditor1.TextContent, CompareDatabaseOptionDlg.m_SQLDatabase1);
			}
			string strSqlText2 = syntaxColoredEditor2.TextContent.ToLower();
			if(strSqlText2.IndexOf("join") < 0)     //not jointing the two table
			{
				iMemberCount2 = CompareDatabaseOptionDlg.GetRecordCountFromTableAndScript(m_table2.Name, syntaxColoredEditor2.TextContent, CompareDatabaseOptionDlg.m_SQLDatabase2);
			}
			// Counts of 0 and -1, or 0 and 5, fail this test and both branches below, so the
			// comparison starts with no prompt.
			if(iMemberCount1 == 0 && iMemberCount2 == 0)
			{
				MessageBox.Show("Both tables do not have any records." , "Information");
				return;
			}
			// With more than 10000 records on either side, answering Yes returns so the user can
			// narrow the query. Answering No goes on to the comparison.
			if(iMemberCount1 > 10000 || iMemberCount2 > 10000)
			{
				// Example: counts of 12000 and 300 reach this message. A side that was not counted
				// shows -1 in the text.
				strMsg = "There are " + iMemberCount1.ToString() + " records in " + this.m_table1.Name + " of " + this.m_strServer1;
				strMsg = strMsg + " and " + iMemberCount2.ToString() + " records in " + this.m_table2.Name + " of " + this.m_strServer2 + ".";
				strMsg += " Comparing a lot of record in two tables is a very slow process. ";
				strMsg += " Do you want to narrow down the number of records in the comparing table by modifying the search criteria?";
				if(DialogResult.Yes == MessageBox.Show(strMsg, "Warning", MessageBoxButtons.YesNo))
				{
					return;
				}
			}
			else if(iMemberCount1 > 0 && iMemberCount2 > 0)
			{
				// Reached when both counts are between 1 and 10000. Only a Yes answer goes on to
				// the comparison; No returns to the dialog.
				strMsg = "There are " + iMemberCount1.ToString() + " records in " + this.m_table1.Name + " of " + this.m_strServer1;
				strMsg = strMsg + " and " + iMemberCount2.ToString() + " records in " + this.m_table2.Name + " of " + this.m_strServer2 + ". ";
				strMsg += "Do you want to continue data records comparison?";
				if(DialogResult.Yes != MessageBox.Show(strMsg, "Information", MessageBoxButtons.YesNo))
				{
					return;
				}
			}
			// Disabled while the comparison dialog is open to block a second start. The catch does
			// not rethrow, so the button is re-enabled after a failure too.
			this.btnCompare.Enabled = false;
			// Both scripts are passed with their original case. The lowered copies served only the
			// join test.
			string strSQL1 = syntaxColoredEditor1.TextContent;
			string strSQL2 = syntaxColoredEditor2.TextContent;

			TableDiffDlg dlg = null;
			try
			{
				// The caption defaults to the left table's name. The comparison dialog still
				// receives both real table names as separate arguments.
				string strTableName = this.m_table1.Name;
				// The caption becomes "Jointed Tables" only when neither side was counted, that
				// is, when both scripts contain "join".
				if(iMemberCount1 < 0 && iMemberCount2 < 0)
				{
					strTableName = "Jointed Tables";
				}
				
				// The first argument is the caption chosen above; the other two name the left and
				// right tables.
				dlg = new TableDiffDlg(strTableName, m_table1.Name, m_table2.Name);
				// The comparison dialog is shown only when SendQueryStrings returns true.
				if(dlg.SendQueryStrings(m_table1.Name, m_strServer1, strSQL1, m_table2.Name, m_strServer2, strSQL2))
				{
					dlg.ShowDialog();
				}
				if(dlg != null)
					dlg.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exception caught in btnCompare_Click(). Reason=" + ex.Message);
				if(dlg != null)
					dlg.Dispose();
			}
			this.btnCompare.Enabled = true;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it and returns Cancel to the caller.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Rebuilds the SELECT ... FROM part from the checked columns in their current display
		/// order. It runs after a column is moved, since moving changes no check state and so
		/// raises no ItemCheck.
		/// </summary>
		private void GetScriptAfterSelectColumnOrder1Changed()
		{
			// The string is rebuilt from scratch each time, so the result depends only on the
			// current check states and row order.
			m_strSelectedCol1 = "SELECT ";
			string strMiddle = "";
			int iColIndex = 0;
			for(int i = 0; i < this.listViewColumns1.CheckedItems.Count; i++)
			{
				// Columns after the first are indented seven spaces, the length of "SELECT ", so
				// they line up under the first column.
				if(iColIndex > 0)
					strMiddle = "       ";
				ListViewItem item = this.listViewColumns1.CheckedItems[i];
				// For checked rows id and name, this appends "[id],\n" and then "
				// [name],\n". strMiddle stays set once the first column has been written.
				m_strSelectedCol1 = m_strSelectedCol1 + strMiddle + "[" + item.Text + "],\n";
				iColIndex ++;
			}

			// Cuts the trailing ",\n" from the last column, then ends the line. "SELECT [a],\n
			// [b],\n" becomes "SELECT [a],\n       [b]\n". The FROM line that follows keeps ORDER
			// BY on its own line.
			int iTotalLen = this.m_strSelectedCol1.Length;
			string strLeft = m_strSelectedCol1.Substring(0, iTotalLen - 2);
			m_strSelectedCol1 = strLeft + "\n";

			// The table name is appended as SQL-DMO reports it, without brackets, unlike the
			// column names.
			m_strSelectedCol1 = m_strSelectedCol1 + "FROM " + m_table1.Name + "\n";

			this.DisplaySQLScript1();
		}

		/// <summary>
		/// Right-side copy of GetScriptAfterSelectColumnOrder1Changed, using listViewColumns2 and
		/// m_table2 and ending in DisplaySQLScript2.
		/// </summary>
		private void GetScriptAfterSelectColumnOrder2Changed()
		{
			m_strSelectedCol2 = "SELECT ";
			string strMiddle = "";
			int iColIndex = 0;
			for(int i = 0; i < this.listViewColumns2.CheckedItems.Count; i++)
			{
				if(iColIndex > 0)
					strMiddle = "       ";
				ListViewItem item = this.listViewColumns2.CheckedItems[i];
				m_strSelectedCol2 = m_strSelectedCol2 + strMiddle +  "[" + item.Text + "],\n";
				iColIndex ++;
			}

			int iTotalLen = this.m_strSelectedCol2.Length;
			string strLeft = m_strSelectedCol2.Substring(0, iTotalLen - 2);
			m_strSelectedCol2 = strLeft + "\n";

			m_strSelectedCol2 = m_strSelectedCol2 + "FROM " + m_table2.Name + "\n";

			this.DisplaySQLScript2();
		}
		/// <summary>
		/// Called at the end of each left-side rebuild and by the constructor. The sort part has no
		/// trailing newline, so it ends the script.
		/// </summary>
		private void DisplaySQLScript1()
		{
			this.syntaxColoredEditor1.TextContent = this.m_strSelectedCol1 + this.m_strSortOrder1;
		}
		/// <summary>
		/// Right-side counterpart of DisplaySQLScript1. It always writes the selected-column part
		/// first and the sort part second.
		/// </summary>
		private void DisplaySQLScript2()
		{
			this.syntaxColoredEditor2.TextContent = this.m_strSelectedCol2 + this.m_strSortOrder2;
		}

		/// <summary>
		/// Rebuilds the ORDER BY part after the index choice or the row order changes. Check
		/// changes go through listViewOrder1_ItemCheck instead, because Checked has not yet changed
		/// when that event is raised.
		/// </summary>
		private void GetScriptAfterSortColumnOrder1Changed()
		{
			this.m_strSortOrder1 = "";
			int iTotalLen = 0;
			string strLeft="";
			int iColIndex = 0;
			// An empty list leaves the string empty. A non-empty list with no rows used also ends
			// empty, through the iColIndex test below.
			if(listViewOrder1.Items.Count > 0)
			{
				m_strSortOrder1 = "ORDER BY ";
			}
			// With a user-specified order, only checked rows form the ORDER BY. In Use Index mode
			// the list has no checkboxes, so every row is used in list order.
			if(radioBtnUseSpecifiedOrder1.Checked)
			{
				for(int i  = 0; i < this.listViewOrder1.CheckedItems.Count; i++)
				{
					ListViewItem item = this.listViewOrder1.CheckedItems[i];
					// No direction is written in user-specified mode, so SQL Server sorts these
					// columns in ascending order by default.
					m_strSortOrder1 = m_strSortOrder1 + "[" + item.Text + "], ";
					iColIndex ++;
				}
			}
			else
			{
				for(int i  = 0; i < this.listViewOrder1.Items.Count; i++)
				{
					ListViewItem item = this.listViewOrder1.Items[i];
					// The second subitem holds the index's ASC or DESC.
					m_strSortOrder1 = m_strSortOrder1 + "[" + item.Text + "] " + item.SubItems[1].Text + ", ";
					iColIndex ++;
				}
			}
			
			iTotalLen = this.m_strSortOrder1.Length;
			// Removes the trailing ", ": "ORDER BY [a], [b], " becomes "ORDER BY [a], [b]". With
			// no columns, the clause is dropped entirely instead of leaving a bare ORDER BY.
			if(iColIndex > 0)
			{
				strLeft = m_strSortOrder1.Substring(0, iTotalLen - 2);
				m_strSortOrder1 = strLeft;
			}
			else
			{
				m_strSortOrder1 = "";
			}
			this.DisplaySQLScript1();
		}

		/// <summary>
		/// Right-side copy of GetScriptAfterSortColumnOrder1Changed, reading listViewOrder2 and
		/// radioBtnUseSpecifiedOrder2.
		/// </summary>
		private void GetScriptAfterSortColumnOrder2Changed()
		{
			this.m_strSortOrder2 = "";
			int iTotalLen = 0;
			string strLeft="";
			int iColIndex = 0;
			if(listViewOrder2.Items.Count > 0)
			{
				m_strSortOrder2 = "ORDER BY ";
			}
			if(radioBtnUseSpecifiedOrder2.Checked)
			{
				for(int i  = 0; i < this.listViewOrder2.CheckedItems.Count; i++)
				{
					ListViewItem item = this.listViewOrder2.CheckedItems[i];
					m_strSortOrder2 = m_strSortOrder2 + "[" + item.Text + "], ";
					iColIndex ++;
				}
			}
			else
			{
				for(int i  = 0; i < this.listViewOrder2.Items.Count; i++)
				{
					ListViewItem item = this.listViewOrder2.Items[i];
					// The second subitem holds the index's ASC or DESC.
					m_strSortOrder2 = m_strSortOrder2 + "[" + item.Text + "] " + item.SubItems[1].Text + ", ";
					iColIndex ++;
				}
			}
			
			iTotalLen = this.m_strSortOrder2.Length;
			if(iColIndex > 0)
			{
				strLeft = m_strSortOrder2.Substring(0, iTotalLen - 2);
				m_strSortOrder2 = strLeft;
			}
			else
			{
				m_strSortOrder2 = "";
			}

			this.DisplaySQLScript2();
		}

		/// <summary>
		/// The script is sent with SQLDMOExec_NoExec to the database chosen by bDB1 (true for
		/// database 1). Any error raised by the server or by SQL-DMO comes back as an exception.
		/// Its message replaces the success text in strMsg, and the method returns false.
		/// </summary>
		public static bool IsValidGenericSQL(string strSQL, out string strMsg, bool bDB1)
		{
			// This text is replaced only by an exception message, so a run without an exception
			// returns it together with true.
			strMsg = "Syntax check Succeed!";
			string strPrefix = "\nSET PARSEONLY ON \n";
			strPrefix += "GO\n";
			strPrefix += "SET QUOTED_IDENTIFIER OFF\n";
			strPrefix += "GO\n";
			strPrefix += "SET ANSI_NULLS OFF\n";
			strPrefix += "GO\n\n";
			string strPostfix = "\nSET QUOTED_IDENTIFIER OFF\n";
			strPostfix += "GO\n";
			strPostfix += "SET ANSI_NULLS ON \n";
			strPostfix += "GO\n";
			strPostfix += "SET PARSEONLY OFF\n";
			strPostfix += "GO\n\n";
			bool bSucceed = true;
			// The length argument for ExecuteImmediate is the script length plus 100. strSQL must
			// not be null: Length is read before the try, so a null would throw to the caller
			// instead of filling strMsg.
			int iLen = strSQL.Length + 100;
			try
			{
				SQLDMO_EXEC_TYPE execType = SQLDMO_EXEC_TYPE.SQLDMOExec_NoExec;
				// bDB1 selects which static database runs the check. If that database field is
				// null, the call throws inside the try, and the exception's message is returned as
				// the error.
				if(bDB1)
				{
					CompareDatabaseOptionDlg.m_SQLDatabase1.ExecuteImmediate(strSQL, execType, iLen);
				}
				else
				{
					CompareDatabaseOptionDlg.m_SQLDatabase2.ExecuteImmediate(strSQL, execType, iLen);
				}
			}
			catch(Exception ex)
			{
				strMsg = ex.Message;
				bSucceed = false;
			}
			return bSucceed;
		}

		/// <summary>
		/// Returns false only for the exact, case-sensitive names ntext, text and image. Every
		/// other type name, including an empty one, counts as sortable.
		/// </summary>
		private bool IsValidSortDataType(string strDataType)
		{
			if(
				strDataType.Equals("ntext")		||
				strDataType.Equals("text")		||
				strDataType.Equals("image"))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Every column starts checked. When the table has no indexes, Use Index is disabled and
		/// the user-specified order is forced. Otherwise Use Index is checked, and its handler
		/// fills the sort list from the first index.
		/// </summary>
		private void LoadConfig()
		{
			//load table1
			ListViewItem item;
			string strName = "";
			string strDataType = "";
			// Rows follow the table's column order, and each carries its data type as the second
			// subitem. The move handlers copy that subitem.
			for(int i = 1; i <= m_table1.Columns.Count; i++)
			{
				strName = m_table1.Columns.Item(i).Name;
				strDataType =  m_table1.Columns.Item(i).Datatype;
				item = new ListViewItem(strName);
				item.Checked = true;
				ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
				subItem.Text = strDataType;
				item.SubItems.Add(subItem);
				this.listViewColumns1.Items.Add(item);
			}
			int iIndxCount = 0;
			for (int  i = 1; i <= m_table1.Indexes.Count; i++)
			{
				// Index names are added in collection order, so combo entry n names Indexes.Item(n
				// + 1). The combo handler depends on this pairing.
				comboBoxIndex1.Items.Add(m_table1.Indexes.Item(i).Name);
				iIndxCount ++;
			}
			// Checking a radio button raises CheckedChanged, which fills listViewOrder1. This must
			// happen after the combo holds the index names, because the Use Index handler selects
			// entry 0.
			if(iIndxCount == 0)
			{
				this.radioBtnUseIndex1.Enabled = false;
				this.radioBtnUseSpecifiedOrder1.Checked = true;
			}
			else
			{
				this.radioBtnUseIndex1.Checked = true;
				// The Use Index handler has already selected entry 0, so this assignment changes
				// nothing and raises no event.
				this.comboBoxIndex1.SelectedIndex = 0;
			}
			//load table2
			for(int i = 1; i <= m_table2.Columns.Count; i++)
			{
				strName = m_table2.Columns.Item(i).Name;
				strDataType =  m_table2.Columns.Item(i).Datatype;
				item = new ListViewItem(strName);
				item.Checked = true;
				ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
				subItem.Text = strDataType;
				item.SubItems.Add(subItem);
				this.listViewColumns2.Items.Add(item);
			}
			iIndxCount = 0;
			for (int  i = 1; i <= m_table2.Indexes.Count; i++)
			{
				comboBoxIndex2.Items.Add(m_table2.Indexes.Item(i).Name);
				iIndxCount ++;
			}
			// Same as table 1: entry 0 exists only when the count is nonzero, which the Use Index
			// handler depends on.
			if(iIndxCount == 0)
			{
				this.radioBtnUseIndex2.Enabled = false;
				this.radioBtnUseSpecifiedOrder2.Checked = true;
			}
			else
			{
				this.radioBtnUseIndex2.Checked = true;
				this.comboBoxIndex2.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// ItemCheck is raised before the check state changes, so for the item at e.Index,
		/// item.Checked still holds the old value. The loop uses e.NewValue for that one item and
		/// item.Checked for all the others. The SELECT text is then rebuilt from every row in
		/// display order.
		/// </summary>
		private void listViewColumns1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			m_strSelectedCol1 = "SELECT ";
			string strMiddle = "";
			int iColIndex = 0;
			// Every row is scanned instead of CheckedItems, because CheckedItems still reflects
			// the state before this change.
			for(int i  = 0; i < this.listViewColumns1.Items.Count; i++)
			{
				if(iColIndex > 0)
					strMiddle = "       ";
				ListViewItem item = this.listViewColumns1.Items[i];
				if(item.Index != e.Index)
				{
					if(item.Checked)
					{
						m_strSelectedCol1 = m_strSelectedCol1 + strMiddle + "[" + item.Text + "],\n";
						iColIndex ++;
					}
				}
				else if(item.Index == e.Index)
				{
					// Example: rows a and b are checked and c is not. Unchecking b gives e.Index 1
					// and NewValue Unchecked, so only a is written, and the text becomes SELECT
					// [a] followed by the FROM line.
					if(e.NewValue == CheckState.Checked)
					{
						m_strSelectedCol1 = m_strSelectedCol1 + strMiddle + "[" + item.Text + "],\n";
					}
				}
			}
			int iTotalLen = this.m_strSelectedCol1.Length;
			string strLeft = m_strSelectedCol1.Substring(0, iTotalLen - 2);
			m_strSelectedCol1 = strLeft + "\n";

            
			// Uses the same FROM line as GetScriptAfterSelectColumnOrder1Changed, so both builders
			// give the same text for the same state.
			m_strSelectedCol1 = m_strSelectedCol1 + "FROM " + m_table1.Name + "\n";

			this.DisplaySQLScript1();
		}

		/// <summary>
		/// Raised before the check state changes, like every ItemCheck handler here. For the
		/// toggled row, e.NewValue decides whether it joins the ORDER BY list; the other rows use
		/// their current Checked value.
		/// </summary>
		private void listViewOrder1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			this.m_strSortOrder1 = "";
			int iTotalLen = 0;
			string strLeft="";
			int iColIndex = 0;
			if(listViewOrder1.Items.Count > 0)
			{
				m_strSortOrder1 = "ORDER BY ";
			}
			// Walks the rows in list order, so the ORDER BY follows the order set with the sort
			// move buttons.
			for(int i  = 0; i < this.listViewOrder1.Items.Count; i++)
			{
				ListViewItem item = this.listViewOrder1.Items[i];
				if(this.radioBtnUseSpecifiedOrder1.Checked)
				{
					if(item.Index != e.Index)
					{
						if(item.Checked)
						{
							m_strSortOrder1 = m_strSortOrder1 + "[" + item.Text + "], ";
							iColIndex ++;
						}
					}
					else if(item.Index == e.Index)
					{
						// Example: a is checked and b is not. Checking b builds "ORDER BY [a],
						// [b], ", and the trim below leaves "ORDER BY [a], [b]".
						if(e.NewValue == CheckState.Checked)
						{
							m_strSortOrder1 = m_strSortOrder1 + "[" + item.Text + "], ";
							iColIndex ++;
						}
					}
				}
				else
				{
					m_strSortOrder1 = m_strSortOrder1 + "[" + item.Text + "] " + item.SubItems[1].Text +  ", ";
				}
			}
			iTotalLen = this.m_strSortOrder1.Length;
			if(iColIndex > 0)
			{
				strLeft = m_strSortOrder1.Substring(0, iTotalLen - 2);
				m_strSortOrder1 = strLeft;
			}
			else
			{
				m_strSortOrder1 = "";
			}
			this.DisplaySQLScript1();
		}

		/// <summary>
		/// Same rule as listViewColumns1_ItemCheck: the toggled row's pending state comes from
		/// e.NewValue, because item.Checked has not changed yet.
		/// </summary>
		private void listViewColumns2_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			m_strSelectedCol2 = "SELECT ";
			string strMiddle = "";
			int iColIndex = 0;
			// Scans all rows rather than CheckedItems, for the same reason as
			// listViewColumns1_ItemCheck.
			for(int i  = 0; i < this.listViewColumns2.Items.Count; i++)
			{
				if(iColIndex > 0)
					strMiddle = "       ";
				ListViewItem item = this.listViewColumns2.Items[i];
				if(item.Index != e.Index)
				{
					if(item.Checked)
					{
						m_strSelectedCol2 = m_strSelectedCol2 + strMiddle + "[" + item.Text + "],\n";
						iColIndex ++;
					}
				}
				else if(item.Index == e.Index)
				{
					if(e.NewValue == CheckState.Checked)
					{
						m_strSelectedCol2 = m_strSelectedCol2 + strMiddle + "[" + item.Text + "],\n";
					}
				}
			}
			int iTotalLen = this.m_strSelectedCol2.Length;
			string strLeft = m_strSelectedCol2.Substring(0, iTotalLen - 2);
			m_strSelectedCol2 = strLeft + "\n";

			m_strSelectedCol2 = m_strSelectedCol2 + "FROM " + m_table2.Name + "\n";

			this.DisplaySQLScript2();
		}

		/// <summary>
		/// Same rule as listViewOrder1_ItemCheck: e.NewValue gives the pending state of the toggled
		/// row; every other row uses item.Checked.
		/// </summary>
		private void listViewOrder2_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			this.m_strSortOrder2 = "";
			int iTotalLen = 0;
			string strLeft="";
			int iColIndex = 0;
			if(listViewOrder2.Items.Count > 0)
			{
				m_strSortOrder2 = "ORDER BY ";
			}
			// Builds the right-side ORDER BY in row order. The toggled row's state comes from
			// e.NewValue, and every other row uses its Checked value.
			for(int i  = 0; i < this.listViewOrder2.Items.Count; i++)
			{
				ListViewItem item = this.listViewOrder2.Items[i];
				if(this.radioBtnUseSpecifiedOrder2.Checked)
				{
					if(item.Index != e.Index)
					{
						if(item.Checked)
						{
							m_strSortOrder2 = m_strSortOrder2 + "[" + item.Text + "], ";
							iColIndex ++;
						}
					}
					else if(item.Index == e.Index)
					{
						if(e.NewValue == CheckState.Checked)
						{
							m_strSortOrder2 = m_strSortOrder2 + "[" + item.Text + "], ";
							iColIndex ++;
						}
					}
				}
				else
				{
					m_strSortOrder2 = m_strSortOrder2 + "[" + item.Text + "] " + item.SubItems[1].Text +  ", ";
				}
			}
			iTotalLen = this.m_strSortOrder2.Length;
			if(iColIndex > 0)
			{
				strLeft = m_strSortOrder2.Substring(0, iTotalLen - 2);
				m_strSortOrder2 = strLeft;
			}
			else
			{
				m_strSortOrder2 = "";
			}
			this.DisplaySQLScript2();
		}

		private void SelectColumnsFromTwoTablesDlg_Resize(object sender, System.EventArgs e)
		{
			// Lays both group boxes out side by side. At the designer's 792x429 client size with
			// 75x23 buttons: Compare at x 311 and Cancel at x 406, both at y 400; each group is
			// 392 wide and 390 high.
			Size s = this.ClientSize;

			int x = (s.Width - 20 - this.btnCancel.Width - this.btnCompare.Width)/2;
			// The two buttons are centred as a pair with a 20-pixel gap between them and sit 6
			// pixels above the bottom edge.
			int y = s.Height - 6 - this.btnCancel.Height;
			this.btnCompare.Bounds = new Rectangle(x, y, this.btnCompare.Width, this.btnCompare.Height);
			this.btnCancel.Bounds = new Rectangle(x + this.btnCompare.Width + 20, y , this.btnCancel.Width, this.btnCancel.Height);

			// The groups take the height above the buttons, less two 8-pixel margins. Each group
			// gets half of the width that remains after an 8-pixel gap between them.
			y = s.Height - this.btnCompare.Height - 8 - 8;
			x = (s.Width - 8)/2;
			this.config1.Bounds = new Rectangle(0, 0, x, y);
			this.config2.Bounds = new Rectangle(x + 8, 0, x , y);
			
			// The width of each list view. At a group width of 392, (392 - 40 - 24 - 24) / 2 =
			// 152. The sort list then starts at 8 + 152 + 8 + 8 + 24 = 200.
			int iListViewWidth = (x - 40 - this.btnColMoveUp2.Width - this.btnMoveDownSortCol2.Width)/2;
			// Labels and the select lists keep fixed positions. Only the list widths follow the
			// window size.
			this.labelSelCol1.Bounds = new Rectangle(8, 16, this.labelSelCol1.Width, this.labelSelCol1.Height);
			this.labelSelCol2.Bounds = new Rectangle(8, 16, this.labelSelCol2.Width, this.labelSelCol2.Height);
			this.listViewColumns1.Bounds = new Rectangle(8, 32, iListViewWidth, 160);
			this.listViewColumns2.Bounds = new Rectangle(8, 32, iListViewWidth, 160);

			this.btnColMoveUp1.Bounds = new Rectangle(8 + iListViewWidth + 8, 88, btnColMoveUp1.Width, btnColMoveUp1.Height);
			this.btnColMoveDown1.Bounds = new Rectangle(8 + iListViewWidth + 8, 128, btnColMoveDown1.Width, btnColMoveDown1.Height);
			this.btnColMoveUp2.Bounds = new Rectangle(8 + iListViewWidth + 8, 88, btnColMoveUp2.Width, btnColMoveUp2.Height);
			this.btnColMoveDown2.Bounds = new Rectangle(8 + iListViewWidth + 8, 128, btnColMoveDown2.Width, btnColMoveDown2.Height);

			this.listViewOrder1.Bounds = new Rectangle(8 + iListViewWidth + 8 + 8 + btnColMoveUp1.Width, listViewOrder1.Top, iListViewWidth,  this.listViewOrder1.Height);
			this.listViewOrder2.Bounds = new Rectangle(8 + iListViewWidth + 8 + 8 + btnColMoveUp2.Width, listViewOrder2.Top, iListViewWidth,  this.listViewOrder2.Height);

			// The sort move buttons keep 8 pixels from the group's right edge: 392 - 8 - 24 = 360
			// at the default size.
			this.btnMoveDownSortCol1.Bounds = new Rectangle(x - 8 - btnMoveDownSortCol1.Width, btnMoveDownSortCol1.Top, btnMoveDownSortCol1.Width, this.btnMoveDownSortCol2.Height);
			this.btnMoveUpSortCol1.Bounds = new Rectangle(x - 8 - btnMoveUpSortCol1.Width, btnMoveUpSortCol1.Top, btnMoveUpSortCol1.Width, this.btnMoveUpSortCol2.Height);
			this.btnMoveDownSortCol2.Bounds = new Rectangle(x - 8 - btnMoveDownSortCol2.Width, btnMoveDownSortCol2.Top, btnMoveDownSortCol2.Width, this.btnMoveDownSortCol2.Height);
			this.btnMoveUpSortCol2.Bounds = new Rectangle(x - 8 - btnMoveUpSortCol2.Width, btnMoveUpSortCol2.Top, btnMoveUpSortCol2.Width, this.btnMoveUpSortCol2.Height);

			// The radio buttons line up with the sort list's left edge, which is 200 at the
			// default size. The Sort Order label sits 8 pixels to the left of them.
			this.radioBtnUseIndex1.Bounds = new Rectangle(8 + iListViewWidth + 40, this.radioBtnUseIndex1.Top, this.radioBtnUseIndex1.Width, this.radioBtnUseIndex1.Height);
			this.radioBtnUseIndex2.Bounds = new Rectangle(8 + iListViewWidth + 40, this.radioBtnUseIndex2.Top, this.radioBtnUseIndex2.Width, this.radioBtnUseIndex2.Height);
			this.radioBtnUseSpecifiedOrder1.Bounds = new Rectangle(8 + iListViewWidth + 40, this.radioBtnUseSpecifiedOrder1.Top, this.radioBtnUseSpecifiedOrder1.Width, this.radioBtnUseSpecifiedOrder1.Height);
			this.radioBtnUseSpecifiedOrder2.Bounds = new Rectangle(8 + iListViewWidth + 40, this.radioBtnUseSpecifiedOrder2.Top, this.radioBtnUseSpecifiedOrder2.Width, this.radioBtnUseSpecifiedOrder2.Height);

			this.labelSortOrder1.Bounds = new Rectangle(8 + iListViewWidth + 32, this.labelSortOrder1.Top, this.labelSortOrder1.Width, this.labelSortOrder1.Height);
			this.labelSortOrder2.Bounds = new Rectangle(8 + iListViewWidth + 32, this.labelSortOrder2.Top, this.labelSortOrder2.Width, this.labelSortOrder2.Height);

			// Fills the rest of the row: at a group width of 392 the combo starts at 256 and is
			// 132 wide.
			this.comboBoxIndex1.Bounds = new Rectangle(8 + iListViewWidth + 96, this.comboBoxIndex1.Top, x - 8 - iListViewWidth - 96 - 4, this.comboBoxIndex1.Height);
			this.comboBoxIndex2.Bounds = new Rectangle(8 + iListViewWidth + 96,   this.comboBoxIndex2.Top, x - 8 - iListViewWidth - 96 - 4, this.comboBoxIndex2.Height);

			// The syntax buttons start two thirds of the way across the group, at 261 when the
			// group is 392 wide.
			this.btnCheckSyntax1.Bounds = new Rectangle(x*2/3, 200, this.btnCheckSyntax1.Width, this.btnCheckSyntax2.Height);
			this.btnCheckSyntax2.Bounds = new Rectangle(x*2/3, 200, this.btnCheckSyntax2.Width, this.btnCheckSyntax2.Height);
			this.labelSearchScript1.Bounds = new Rectangle(8, 208, this.labelSearchScript1.Width, this.labelSearchScript1.Height);
			this.labelSearchScript2.Bounds = new Rectangle(8, 208, this.labelSearchScript2.Width, this.labelSearchScript2.Height);
			// The editor fills the group from y 229 down to the group height.
			this.syntaxColoredEditor1.Bounds = new Rectangle(3, 229, x, y-229);
			// The height is the group height less 229, which is 161 at the default size. The width
			// equals the group width.
			this.syntaxColoredEditor2.Bounds = new Rectangle(3, 229, x, y-229);

		}
	}
}
