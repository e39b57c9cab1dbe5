/*
 * Runs the main window of a two-sided SQL Server comparison built on SQL-DMO. For each side the
 * user picks a server, credentials and a database; choosing a database opens a connection and
 * builds a tree of stored procedures, tables, user defined functions and views, and selecting a
 * node stores its type, name and embedded DMO object in per-side fields. Compare requires both
 * sides to hold the same node type and applies the license status read from the current user's
 * registry. It then rebuilds both trees to find the selection again, and writes a scripted diff
 * into a temp folder, opens a table data dialog or fills a project diff window from thread-pool
 * passes. Static fields share the connection controls, the chosen databases, the temp folder path
 * and the license state with static helpers, while connection settings are saved to and loaded
 * from XML files with encrypted passwords and a recent-files menu is kept in the registry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using SyntaxColoredEditor;
using System.IO;
using System.Text;
using System.Resources;
using System.Threading;

using System.Xml;
using System.Xml.Schema;

using System.Xml.Serialization;

using sqldmoTypeLib;
using SQLDBCompare;
using BestCommonObj;
using Microsoft.Win32;
using SQLDBCompareCmd;

namespace SQLDBCompare
{
    /// <summary>
    /// Summary description for CompareDatabaseOptionDlg.
    /// </summary>
    public class CompareDatabaseOptionDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelDatabaseName;
        
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// Side-1 object tree built by LoadSQLDatabase: a database root with four folder nodes
        /// below it, each node a RayTreeNode carrying a node type code and an embedded DMO object.
        /// AfterSelect copies those into the side-1 fields, and ValidComparingObjectByRefresh
        /// rebuilds the tree and reselects by folder position or by name.
        /// </summary>
        public  System.Windows.Forms.TreeView treeViewDatabase1;
        /// <summary>
        /// These controls are static so the static helpers GetSQLServer1Config/2 can read them.
        /// Each new form instance overwrites them in InitializeComponent.
        /// </summary>
        public static System.Windows.Forms.ComboBox comboBoxDatabaseName1;
        
        /// <summary>
        /// Read through the static field by GetSQLServer1Config, which trims it, and written by
        /// ActivateConfig with the password decrypted from a saved configuration. It is disabled
        /// while Windows authentication is checked, but its text is kept and still read into the
        /// configuration.
        /// </summary>
        public static System.Windows.Forms.TextBox textBoxPassword1;
        public static System.Windows.Forms.CheckBox checkBoxUseWindowAuthentication1;
        public static System.Windows.Forms.TextBox textBoxUsername1;
        public static System.Windows.Forms.ComboBox comboBoxServer1;


        /// <summary>
        /// Side-2 counterpart of treeViewDatabase1, filled from m_SQLDatabase2 and read by
        /// treeViewDatabase2_AfterSelect; its folder positions follow the same fixed order as tree
        /// 1.
        /// </summary>
        public  System.Windows.Forms.TreeView treeViewDatabase2;
        public static System.Windows.Forms.ComboBox comboBoxDatabaseName2;
        public static System.Windows.Forms.TextBox textBoxPassword2;
        public static System.Windows.Forms.CheckBox checkBoxUseWindowAuthentication2;
        public static System.Windows.Forms.TextBox textBoxUsername2;
        public static System.Windows.Forms.ComboBox comboBoxServer2;
        
        /// <summary>
        /// Set by the database combo handlers and reused by ValidComparingObjectByRefresh; null
        /// until a database is chosen.
        /// </summary>
        public static sqldmoTypeLib.Database2 m_SQLDatabase1 = null;
        /// <summary>
        /// Set to null just before each lookup by name, so a failed lookup leaves it null instead
        /// of still pointing at the database of the previous choice. LoadSQLDatabase reads its
        /// collections directly.
        /// </summary>
        public static sqldmoTypeLib.Database2 m_SQLDatabase2 = null;
        /// <summary>
        /// Connection object behind tree 1. Choosing a database replaces it with a fresh connected
        /// object and closes the old one; LoadDatabaseNameComboBox1 borrows the field for a
        /// temporary connection and restores this object in its finally block, so after either call
        /// it is the object the tree's nodes were read from.
        /// </summary>
        public sqldmoTypeLib.SQLServer2Class m_sqlServer1 = new sqldmoTypeLib.SQLServer2Class();
        /// <summary>
        /// Connection object behind tree 2, managed the same way as the side-1 object. Before any
        /// connection exists, LoadAvailableServerList also uses its Application object to enumerate
        /// the servers on the network.
        /// </summary>
        public sqldmoTypeLib.SQLServer2Class m_sqlServer2 = new sqldmoTypeLib.SQLServer2Class();
        private System.Windows.Forms.Button btnCompare;
        /// <summary>
        /// True means the database list must be reloaded on the next drop-down.
        /// </summary>
        private bool m_bServer1Changed = true;
        /// <summary>
        /// Side-2 reload flag, set by both SelectedIndexChanged and SelectedValueChanged of the
        /// server combo and by btnRefresh_Click, and cleared only when LoadDatabaseNameComboBox2
        /// finishes without an error.
        /// </summary>
        private bool m_bServer2Changed = true;
        private RayTreeNode m_rayTreeNode = null;
        /// <summary>
        /// Uses the GetNodeTypeString codes; 0 means nothing selected.
        /// </summary>
        public int m_nObject1NodeType = (int)NodeType.NODE_TYPE_NONE;
        /// <summary>
        /// Text of the selected side-1 node. btnCompare_Click compares it, trimmed and lower-cased,
        /// with the side-2 name to choose a direct diff or the project diff window, and
        /// ValidComparingObjectByRefresh looks it up again, ignoring case, after the trees are
        /// rebuilt.
        /// </summary>
        public string m_strObject1Name = "";
        /// <summary>
        /// Embedded object of the selected node: a DMO collection for a folder, a single DMO object
        /// for an item and an empty string for the database root. The Generate*Difference methods
        /// and the table dialogs cast it back to the concrete DMO type, so it must come from a node
        /// of the matching type.
        /// </summary>
        public System.Object m_compareObj1 = null;

        /// <summary>
        /// Side-2 selection, kept in the same three fields as side 1 and reset to none whenever
        /// another side-2 database is chosen, even when that choice fails to connect.
        /// </summary>
        public int m_nObject2NodeType = (int)NodeType.NODE_TYPE_NONE;
        public string m_strObject2Name = "";
        public object m_compareObj2 = null;

        /// <summary>
        /// Startup folder of the executable, set in the constructor. It locates the help file and
        /// is the starting folder of the open and save dialogs for configuration files.
        /// </summary>
        public string m_strExePath = "";
        /// <summary>
        /// Static so the static helpers can build paths. It is empty until the constructor sets it
        /// and always ends with a backslash, because file names are added by plain concatenation.
        /// </summary>
        public static string strLocalTempWorkingFolder = "";
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxCompareObjName2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox textBoxCompareObjName1;
        private System.Windows.Forms.Label labelObjectType1;
        private System.Windows.Forms.Label labelPassword1;
        private System.Windows.Forms.Label labelUserName1;
        private System.Windows.Forms.Label labelObjectType2;
        private System.Windows.Forms.Label labelPassword2;
        private System.Windows.Forms.Label labelUserName2;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemLicense;
        private System.Windows.Forms.MenuItem menuItemHelpContent;
        private System.Windows.Forms.MenuItem menuItemRegisterProduct;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private Button btnRefresh;
        private MenuItem menuItemSaveAs;
        private MenuItem menuItemOpen;
        private MenuItem menuItemMRU;
        private MenuItem menuItemSyncLog;

        /// <summary>
        /// Status codes come from LicenseKey.IsValidLicensedKey. In this form, 0 is treated as
        /// licensed, 1 as trial (m_strLicenseInfoMsg then holds the days left), and 3, 4 and 5
        /// block comparing. Starting at 3 keeps comparing blocked until a key has been checked.
        /// </summary>
        internal static int m_nVersionStatus = 3;
        /// <summary>
        /// Set by GetLicenseInfo: true for status 0 or 1, and after a status-2 key has been
        /// replaced by the key the validator returned. It is public and static, so other dialogs
        /// can read it without a reference to this form.
        /// </summary>
        public static bool m_bIsFullVersion = false;
        /// <summary>
        /// Filled by reference by LicenseKey.IsValidLicensedKey and passed, as it is, to every
        /// LicenseInfoDlg this form opens, at start-up, on compare and from PopUpLicenseInfoWindow.
        /// </summary>
        internal static string m_strLicenseInfoMsg = "";

        /// <summary>
        /// Passed to the Register dialog from both the Help menu and the start-up register prompt
        /// in DisplayRegisterWindow.
        /// </summary>
        public static string strProductCode = "SDC_Rel2.1_Trial";
        /// <summary>
        /// Product number passed to each LicenseKey.IsValidLicensedKey call, both at start-up and
        /// when the user enters a new key.
        /// </summary>
        public static int m_nProductNumber = 102;

        public CompareDatabaseOptionDlg()
        {
            // Must run first: it creates the static controls and the image list the next steps
            // use.
            InitializeComponent();

            // Images must be in place before any tree is built; nodes refer to them by index.
            InitializeCustomizedControls();
            // Sets the license status read by the two calls after it; it may show the license
            // dialog.
            GetLicenseInfo();
            // Writes the window title from the status just read; with status 1 the days-left text
            // is converted to a number, so it must hold digits at this point.
            DisplayLincenseInfo();
            // With status 0 and no registration this may show the register dialog and advances the
            // UsedTimes counter; with any other status it only disables the register menu item.
            DisplayRegisterWindow();

            // Fills both server combos before any connection exists; when the scan finds nothing
            // or fails, each combo still gets "(local)" selected, which also sets its reload flag
            // through SelectedIndexChanged.
            LoadAvailableServerList(true);
            this.m_strExePath = System.Windows.Forms.Application.StartupPath;
            // Example: a startup path of C:\App gives C:\App\LocalVSS\TempWork\, and a side-1
            // stored procedure named Load is then written to C:\App\LocalVSS\TempWork\Load_1
            // during a direct diff.
            strLocalTempWorkingFolder = this.m_strExePath + "\\LocalVSS\\TempWork\\";

            // The recent-files menu item exists only after InitializeComponent.
            LoadMRUs();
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CompareDatabaseOptionDlg));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxCompareObjName1 = new System.Windows.Forms.TextBox();
            this.labelObjectType1 = new System.Windows.Forms.Label();
            this.treeViewDatabase1 = new System.Windows.Forms.TreeView();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            comboBoxDatabaseName1 = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            textBoxPassword1 = new System.Windows.Forms.TextBox();
            checkBoxUseWindowAuthentication1 = new System.Windows.Forms.CheckBox();
            this.labelPassword1 = new System.Windows.Forms.Label();
            textBoxUsername1 = new System.Windows.Forms.TextBox();
            this.labelUserName1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            comboBoxServer1 = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxCompareObjName2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.labelObjectType2 = new System.Windows.Forms.Label();
            this.treeViewDatabase2 = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            comboBoxDatabaseName2 = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            textBoxPassword2 = new System.Windows.Forms.TextBox();
            checkBoxUseWindowAuthentication2 = new System.Windows.Forms.CheckBox();
            this.labelPassword2 = new System.Windows.Forms.Label();
            textBoxUsername2 = new System.Windows.Forms.TextBox();
            this.labelUserName2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            comboBoxServer2 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnCompare = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemOpen = new System.Windows.Forms.MenuItem();
            this.menuItemSaveAs = new System.Windows.Forms.MenuItem();
            this.menuItemMRU = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemLicense = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemHelpContent = new System.Windows.Forms.MenuItem();
            this.menuItemRegisterProduct = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.menuItemSyncLog = new System.Windows.Forms.MenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBoxCompareObjName1);
            this.groupBox1.Controls.Add(this.labelObjectType1);
            this.groupBox1.Controls.Add(this.treeViewDatabase1);
            this.groupBox1.Controls.Add(this.labelDatabaseName);
            this.groupBox1.Controls.Add(comboBoxDatabaseName1);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(comboBoxServer1);
            this.groupBox1.Location = new System.Drawing.Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 392);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Database Object 1";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 336);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(128, 16);
            this.label10.TabIndex = 12;
            this.label10.Text = "Comparing Object Type:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 360);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "Name:";
            // 
            // textBoxCompareObjName1
            // 
            this.textBoxCompareObjName1.Location = new System.Drawing.Point(48, 360);
            this.textBoxCompareObjName1.Name = "textBoxCompareObjName1";
            this.textBoxCompareObjName1.ReadOnly = true;
            this.textBoxCompareObjName1.Size = new System.Drawing.Size(208, 20);
            this.textBoxCompareObjName1.TabIndex = 5;
            this.textBoxCompareObjName1.Text = "";
            // 
            // labelObjectType1
            // 
            this.labelObjectType1.Location = new System.Drawing.Point(136, 336);
            this.labelObjectType1.Name = "labelObjectType1";
            this.labelObjectType1.Size = new System.Drawing.Size(128, 16);
            this.labelObjectType1.TabIndex = 4;
            // 
            // treeViewDatabase1
            // 
            this.treeViewDatabase1.HideSelection = false;
            this.treeViewDatabase1.ImageIndex = -1;
            this.treeViewDatabase1.Location = new System.Drawing.Point(8, 184);
            this.treeViewDatabase1.Name = "treeViewDatabase1";
            this.treeViewDatabase1.SelectedImageIndex = -1;
            this.treeViewDatabase1.Size = new System.Drawing.Size(256, 144);
            this.treeViewDatabase1.TabIndex = 3;
            this.treeViewDatabase1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDatabase1_AfterSelect);
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.Location = new System.Drawing.Point(8, 152);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Size = new System.Drawing.Size(88, 16);
            this.labelDatabaseName.TabIndex = 7;
            this.labelDatabaseName.Text = "Database Name";
            // 
            // comboBoxDatabaseName1
            // 
            comboBoxDatabaseName1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxDatabaseName1.Enabled = false;
            comboBoxDatabaseName1.Location = new System.Drawing.Point(104, 152);
            comboBoxDatabaseName1.Name = "comboBoxDatabaseName1";
            comboBoxDatabaseName1.Size = new System.Drawing.Size(152, 21);
            comboBoxDatabaseName1.TabIndex = 2;
            comboBoxDatabaseName1.DropDown += new System.EventHandler(this.comboBoxDatabaseName1_DropDown);
            comboBoxDatabaseName1.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabaseName1_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(textBoxPassword1);
            this.groupBox3.Controls.Add(checkBoxUseWindowAuthentication1);
            this.groupBox3.Controls.Add(this.labelPassword1);
            this.groupBox3.Controls.Add(textBoxUsername1);
            this.groupBox3.Controls.Add(this.labelUserName1);
            this.groupBox3.Location = new System.Drawing.Point(8, 48);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(256, 96);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Connect Using";
            // 
            // textBoxPassword1
            // 
            textBoxPassword1.Location = new System.Drawing.Point(64, 64);
            textBoxPassword1.Name = "textBoxPassword1";
            textBoxPassword1.PasswordChar = '*';
            textBoxPassword1.Size = new System.Drawing.Size(184, 20);
            textBoxPassword1.TabIndex = 3;
            textBoxPassword1.Text = "";
            textBoxPassword1.WordWrap = false;
            // 
            // checkBoxUseWindowAuthentication1
            // 
            checkBoxUseWindowAuthentication1.Location = new System.Drawing.Point(8, 16);
            checkBoxUseWindowAuthentication1.Name = "checkBoxUseWindowAuthentication1";
            checkBoxUseWindowAuthentication1.Size = new System.Drawing.Size(192, 16);
            checkBoxUseWindowAuthentication1.TabIndex = 1;
            checkBoxUseWindowAuthentication1.Text = "Use Window Authentication";
            checkBoxUseWindowAuthentication1.CheckedChanged += new System.EventHandler(this.checkBoxUseWindowAuthentication1_CheckedChanged);
            // 
            // labelPassword1
            // 
            this.labelPassword1.Location = new System.Drawing.Point(8, 64);
            this.labelPassword1.Name = "labelPassword1";
            this.labelPassword1.Size = new System.Drawing.Size(64, 16);
            this.labelPassword1.TabIndex = 4;
            this.labelPassword1.Text = "Password";
            // 
            // textBoxUsername1
            // 
            textBoxUsername1.Location = new System.Drawing.Point(64, 40);
            textBoxUsername1.Name = "textBoxUsername1";
            textBoxUsername1.Size = new System.Drawing.Size(184, 20);
            textBoxUsername1.TabIndex = 2;
            textBoxUsername1.Text = "";
            textBoxUsername1.TextChanged += new System.EventHandler(this.textBoxUsername1_TextChanged);
            // 
            // labelUserName1
            // 
            this.labelUserName1.Location = new System.Drawing.Point(8, 40);
            this.labelUserName1.Name = "labelUserName1";
            this.labelUserName1.Size = new System.Drawing.Size(56, 16);
            this.labelUserName1.TabIndex = 3;
            this.labelUserName1.Text = "Username";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "SQL Server1:";
            // 
            // comboBoxServer1
            // 
            comboBoxServer1.Location = new System.Drawing.Point(88, 24);
            comboBoxServer1.Name = "comboBoxServer1";
            comboBoxServer1.Size = new System.Drawing.Size(176, 21);
            comboBoxServer1.TabIndex = 0;
            comboBoxServer1.SelectedIndexChanged += new System.EventHandler(this.comboBoxServer1_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxCompareObjName2);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.labelObjectType2);
            this.groupBox2.Controls.Add(this.treeViewDatabase2);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(comboBoxDatabaseName2);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(comboBoxServer2);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(288, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(272, 392);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Database Object 2";
            // 
            // textBoxCompareObjName2
            // 
            this.textBoxCompareObjName2.Location = new System.Drawing.Point(48, 360);
            this.textBoxCompareObjName2.Name = "textBoxCompareObjName2";
            this.textBoxCompareObjName2.ReadOnly = true;
            this.textBoxCompareObjName2.Size = new System.Drawing.Size(208, 20);
            this.textBoxCompareObjName2.TabIndex = 6;
            this.textBoxCompareObjName2.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 360);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 16);
            this.label9.TabIndex = 12;
            this.label9.Text = "Name:";
            // 
            // labelObjectType2
            // 
            this.labelObjectType2.Location = new System.Drawing.Point(136, 336);
            this.labelObjectType2.Name = "labelObjectType2";
            this.labelObjectType2.Size = new System.Drawing.Size(128, 16);
            this.labelObjectType2.TabIndex = 4;
            // 
            // treeViewDatabase2
            // 
            this.treeViewDatabase2.HideSelection = false;
            this.treeViewDatabase2.ImageIndex = -1;
            this.treeViewDatabase2.Location = new System.Drawing.Point(8, 184);
            this.treeViewDatabase2.Name = "treeViewDatabase2";
            this.treeViewDatabase2.SelectedImageIndex = -1;
            this.treeViewDatabase2.Size = new System.Drawing.Size(256, 144);
            this.treeViewDatabase2.TabIndex = 3;
            this.treeViewDatabase2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDatabase2_AfterSelect);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 152);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Database Name";
            // 
            // comboBoxDatabaseName2
            // 
            comboBoxDatabaseName2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxDatabaseName2.Enabled = false;
            comboBoxDatabaseName2.Location = new System.Drawing.Point(104, 152);
            comboBoxDatabaseName2.Name = "comboBoxDatabaseName2";
            comboBoxDatabaseName2.Size = new System.Drawing.Size(152, 21);
            comboBoxDatabaseName2.TabIndex = 2;
            comboBoxDatabaseName2.DropDown += new System.EventHandler(this.comboBoxDatabaseName2_DropDown);
            comboBoxDatabaseName2.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabaseName2_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(textBoxPassword2);
            this.groupBox4.Controls.Add(checkBoxUseWindowAuthentication2);
            this.groupBox4.Controls.Add(this.labelPassword2);
            this.groupBox4.Controls.Add(textBoxUsername2);
            this.groupBox4.Controls.Add(this.labelUserName2);
            this.groupBox4.Location = new System.Drawing.Point(8, 48);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(256, 96);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Connect Using";
            // 
            // textBoxPassword2
            // 
            textBoxPassword2.Location = new System.Drawing.Point(64, 64);
            textBoxPassword2.Name = "textBoxPassword2";
            textBoxPassword2.PasswordChar = '*';
            textBoxPassword2.Size = new System.Drawing.Size(184, 20);
            textBoxPassword2.TabIndex = 2;
            textBoxPassword2.Text = "";
            textBoxPassword2.WordWrap = false;
            // 
            // checkBoxUseWindowAuthentication2
            // 
            checkBoxUseWindowAuthentication2.Location = new System.Drawing.Point(8, 16);
            checkBoxUseWindowAuthentication2.Name = "checkBoxUseWindowAuthentication2";
            checkBoxUseWindowAuthentication2.Size = new System.Drawing.Size(192, 16);
            checkBoxUseWindowAuthentication2.TabIndex = 0;
            checkBoxUseWindowAuthentication2.Text = "Use Window Authentication";
            checkBoxUseWindowAuthentication2.CheckedChanged += new System.EventHandler(this.checkBoxUseWindowAuthentication2_CheckedChanged);
            // 
            // labelPassword2
            // 
            this.labelPassword2.Location = new System.Drawing.Point(8, 64);
            this.labelPassword2.Name = "labelPassword2";
            this.labelPassword2.Size = new System.Drawing.Size(64, 16);
            this.labelPassword2.TabIndex = 4;
            this.labelPassword2.Text = "Password";
            // 
            // textBoxUsername2
            // 
            textBoxUsername2.Location = new System.Drawing.Point(64, 40);
            textBoxUsername2.Name = "textBoxUsername2";
            textBoxUsername2.Size = new System.Drawing.Size(184, 20);
            textBoxUsername2.TabIndex = 1;
            textBoxUsername2.Text = "";
            textBoxUsername2.TextChanged += new System.EventHandler(this.textBoxUsername2_TextChanged);
            // 
            // labelUserName2
            // 
            this.labelUserName2.Location = new System.Drawing.Point(8, 40);
            this.labelUserName2.Name = "labelUserName2";
            this.labelUserName2.Size = new System.Drawing.Size(56, 16);
            this.labelUserName2.TabIndex = 3;
            this.labelUserName2.Text = "Username";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "SQL Server2:";
            // 
            // comboBoxServer2
            // 
            comboBoxServer2.Location = new System.Drawing.Point(88, 24);
            comboBoxServer2.Name = "comboBoxServer2";
            comboBoxServer2.Size = new System.Drawing.Size(176, 21);
            comboBoxServer2.TabIndex = 0;
            comboBoxServer2.SelectedValueChanged += new System.EventHandler(this.comboBoxServer2_SelectedValueChanged);
            comboBoxServer2.SelectedIndexChanged += new System.EventHandler(this.comboBoxServer2_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 336);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(128, 16);
            this.label11.TabIndex = 13;
            this.label11.Text = "Comparing Object Type:";
            // 
            // btnCompare
            // 
            this.btnCompare.Location = new System.Drawing.Point(248, 400);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.TabIndex = 0;
            this.btnCompare.Text = "Compare";
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(480, 400);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOpen,
            this.menuItemSaveAs,
            this.menuItemMRU,
            this.menuItemExit});
            this.menuItem1.Text = "&File";
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Index = 0;
            this.menuItemOpen.Text = "&Open";
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // menuItemSaveAs
            // 
            this.menuItemSaveAs.Index = 1;
            this.menuItemSaveAs.Text = "&Save As...";
            this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
            // 
            // menuItemMRU
            // 
            this.menuItemMRU.Index = 2;
            this.menuItemMRU.Text = "&Recent File";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 3;
            this.menuItemExit.Text = "E&xit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemLicense,
            this.menuItemSyncLog});
            this.menuItem2.Text = "&View";
            // 
            // menuItemLicense
            // 
            this.menuItemLicense.Index = 0;
            this.menuItemLicense.Text = "&License";
            this.menuItemLicense.Click += new System.EventHandler(this.menuItemLicense_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHelpContent,
            this.menuItemRegisterProduct,
            this.menuItemAbout});
            this.menuItem3.Text = "&Help";
            // 
            // menuItemHelpContent
            // 
            this.menuItemHelpContent.Index = 0;
            this.menuItemHelpContent.Text = "Help Con&tent";
            this.menuItemHelpContent.Click += new System.EventHandler(this.menuItemHelpContent_Click);
            // 
            // menuItemRegisterProduct
            // 
            this.menuItemRegisterProduct.Index = 1;
            this.menuItemRegisterProduct.Text = "&Product Register";
            this.menuItemRegisterProduct.Click += new System.EventHandler(this.menuItemRegisterProduct_Click);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 2;
            this.menuItemAbout.Text = "&About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(8, 400);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // menuItemSyncLog
            // 
            this.menuItemSyncLog.Index = 1;
            this.menuItemSyncLog.Text = "Synchronize Logging";
            this.menuItemSyncLog.Click += new System.EventHandler(this.menuItemSyncLog_Click);
            // 
            // CompareDatabaseOptionDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(568, 429);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCompare);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "CompareDatabaseOptionDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQLDBCompare";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CompareDatabaseOptionDlg_Closing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // STAThread puts the UI thread in a single-threaded apartment, which WinForms dialogs
            // and the COM-based DMO objects created on this thread need. Application.Run returns
            // when this form closes.
            System.Windows.Forms.Application.Run(new CompareDatabaseOptionDlg());
        }

        /// <summary>
        /// The recent-file list is written to the registry before the form goes away.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            SaveMRUs();
            this.Dispose();
        }

        /// <summary>
        /// Opens a new connection and fills tree 2 for the chosen database. The connection stays
        /// open, because the tree nodes keep the DMO objects whose text and scripts are read at
        /// compare time.
        /// </summary>
        private void comboBoxDatabaseName2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string strDatabaseName = comboBoxDatabaseName2.Text;
            try
            {
                // A new server object each time, so this connection is separate from the list-only
                // connection that LoadDatabaseNameComboBox2 closes.
                // The previous tree's connection is closed once the new tree replaces it below.
                sqldmoTypeLib.SQLServer2Class sqlOldServer2 = m_sqlServer2;
                m_sqlServer2 = new sqldmoTypeLib.SQLServer2Class();
                // With Windows authentication the login and password are passed as empty strings,
                // and LoginSecure tells DMO to use the current Windows account instead of a SQL
                // login.
                if(checkBoxUseWindowAuthentication2.Checked)
                {
                    m_sqlServer2.LoginSecure = true;
                    m_sqlServer2.AutoReConnect = false;
                    m_sqlServer2.Connect(comboBoxServer2.Text, "", "");
                }
                else
                {
                    string strUserName = textBoxUsername2.Text;
                    if(strUserName.Length == 0)
                    {
                        MessageBox.Show("The username field is Empty!", "Error",MessageBoxButtons.OK);
                    }
                    m_sqlServer2.LoginSecure = false;
                    m_sqlServer2.AutoReConnect = false;
                    string strSQLServerName = comboBoxServer2.Text;
                    m_sqlServer2.Connect(strSQLServerName, textBoxUsername2.Text, textBoxPassword2.Text);
                }
                // The lookup goes through the new connection's Databases collection by name; a
                // name not on the server throws, the catch shows the driver message, and the tree
                // keeps its previous content because LoadSQLDatabase is skipped.
                sqldmoTypeLib.Databases sqlDatabases = m_sqlServer2.Databases;
                m_SQLDatabase2 = null;
                m_SQLDatabase2 = (sqldmoTypeLib.Database2)sqlDatabases.Item(strDatabaseName, "");
                // VerifyConnection with the current-state option only checks the old object's
                // state; the check keeps DisConnect from being called on an object that never
                // connected, such as the one created with the form.
                if (sqlOldServer2.VerifyConnection(sqldmoTypeLib.SQLDMO_VERIFYCONN_TYPE.SQLDMOConn_CurrentState))
                {
                    sqlOldServer2.DisConnect();
                }

                // Every node in the rebuilt tree embeds objects read through m_SQLDatabase2, so
                // they belong to the new connection, which is why the old one could be closed just
                // above.
                LoadSQLDatabase(treeViewDatabase2, m_SQLDatabase2);
            }
            catch(System.Exception ee)
            {
                string strMsg = ee.Message;
                // Driver messages start with bracketed source tags; only the text after the last
                // ']' is shown. For example, "[A][B]Login failed." becomes "Login failed." A ']'
                // at index 0 is left in place.
                int nIndex = strMsg.LastIndexOf("]");
                if(nIndex > 0)
                {
                    strMsg = strMsg.Substring(nIndex+1);
                }
                MessageBox.Show("" + strMsg + " Please check your username and password!", "Error",MessageBoxButtons.OK);
            }

            // The old selection pointed into the previous database, so it is cleared even when
            // connecting failed. Compare then reports nothing selected until a node is picked.
            m_nObject2NodeType = (int)NodeType.NODE_TYPE_NONE;
            labelObjectType2.Text = "";
            textBoxCompareObjName2.Text = "";
        }

        /// <summary>
        /// Side-1 mirror of comboBoxDatabaseName2_SelectedIndexChanged: a new connection, lookup by
        /// name into m_SQLDatabase1, closing the previous connection, rebuilding tree 1 and
        /// clearing the side-1 selection afterwards.
        /// </summary>
        private void comboBoxDatabaseName1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string strDatabaseName = comboBoxDatabaseName1.Text;
            try
            {
                // The previous tree's connection is closed once the new tree replaces it below.
                sqldmoTypeLib.SQLServer2Class sqlOldServer1 = m_sqlServer1;
                m_sqlServer1 = new sqldmoTypeLib.SQLServer2Class();
                if(checkBoxUseWindowAuthentication1.Checked)
                {
                    m_sqlServer1.LoginSecure = true;
                    m_sqlServer1.AutoReConnect = false;
                    m_sqlServer1.Connect(comboBoxServer1.Text, "", "");
                }
                else
                {
                    string strUserName = textBoxUsername1.Text;
                    if(strUserName.Length == 0)
                    {
                        MessageBox.Show("The username field is Empty!", "Error",MessageBoxButtons.OK);
                    }
                    m_sqlServer1.LoginSecure = false;
                    m_sqlServer1.AutoReConnect = false;
                    string strSQLServerName = comboBoxServer1.Text;
                    m_sqlServer1.Connect(strSQLServerName, textBoxUsername1.Text, textBoxPassword1.Text);
                }
                sqldmoTypeLib.Databases sqlDatabases = m_sqlServer1.Databases;
                m_SQLDatabase1 = null;
                m_SQLDatabase1 = (sqldmoTypeLib.Database2)sqlDatabases.Item(strDatabaseName, "");
                if (sqlOldServer1.VerifyConnection(sqldmoTypeLib.SQLDMO_VERIFYCONN_TYPE.SQLDMOConn_CurrentState))
                {
                    sqlOldServer1.DisConnect();
                }

                LoadSQLDatabase(treeViewDatabase1, m_SQLDatabase1);
            }
            catch(System.Exception ee)
            {
                string strMsg = ee.Message;
                // Same message trimming as side 2: in "[X]Timeout" the last ']' is at index 2, so
                // the text from index 3, "Timeout", is shown with the credentials hint appended.
                int nIndex = strMsg.LastIndexOf("]");
                if(nIndex > 0)
                {
                    strMsg = strMsg.Substring(nIndex+1);
                }
                MessageBox.Show("" + strMsg + " Please check your username and password!", "Error",MessageBoxButtons.OK);
            }


            // Cleared for the same reason as on side 2: the old node belonged to the previous
            // database, and its embedded object to a connection that has just been closed.
            m_nObject1NodeType = (int)NodeType.NODE_TYPE_NONE;
            labelObjectType1.Text = "";
            textBoxCompareObjName1.Text = "";

        }

        /// <summary>
        /// Marks the side-1 database list as stale, so the next time the database combo drops down
        /// it reconnects and lists the databases of the newly chosen server.
        /// </summary>
        private void comboBoxServer1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_bServer1Changed = true;
        }

        /// <summary>
        /// Side-2 version of the stale-list flag; comboBoxServer2_SelectedValueChanged sets the
        /// same flag, so either event is enough.
        /// </summary>
        private void comboBoxServer2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_bServer2Changed = true;
        }

        /// <summary>
        /// Windows authentication enables the database combo directly. SQL authentication enables
        /// it only when a username is present, the same rule as textBoxUsername2_TextChanged.
        /// </summary>
        private void checkBoxUseWindowAuthentication2_CheckedChanged(object sender, System.EventArgs e)
        {
            if(checkBoxUseWindowAuthentication2.Checked)
            {
                textBoxUsername2.Enabled = false;
                textBoxPassword2.Enabled = false;
                labelUserName2.Enabled = false;
                labelPassword2.Enabled = false;

                comboBoxDatabaseName2.Enabled = true;
            }
            else
            {
                textBoxUsername2.Enabled = true;
                textBoxPassword2.Enabled = true;
                labelUserName2.Enabled = true;
                labelPassword2.Enabled = true;

                if(textBoxUsername2.Text.Length > 0)
                {
                    comboBoxDatabaseName2.Enabled = true;
                }
                else
                {
                    comboBoxDatabaseName2.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Side-1 mirror of the side-2 handler: credential fields are disabled for Windows
        /// authentication; otherwise they are enabled and the database combo is gated on a
        /// non-empty username.
        /// </summary>
        private void checkBoxUseWindowAuthentication1_CheckedChanged(object sender, System.EventArgs e)
        {
            if(checkBoxUseWindowAuthentication1.Checked)
            {
                textBoxUsername1.Enabled = false;
                textBoxPassword1.Enabled = false;
                labelUserName1.Enabled = false;
                labelPassword1.Enabled = false;

                comboBoxDatabaseName1.Enabled = true;
            }
            else
            {
                textBoxUsername1.Enabled = true;
                textBoxPassword1.Enabled = true;
                labelUserName1.Enabled = true;
                labelPassword1.Enabled = true;

                if(textBoxUsername1.Text.Length > 0)
                {
                    comboBoxDatabaseName1.Enabled = true;
                }
                else
                {
                    comboBoxDatabaseName1.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Fills both server combos with the same names. A failed enumeration is ignored. Each
        /// combo that ends up empty gets "(local)" selected, so a server name is always there.
        /// </summary>
        private void LoadAvailableServerList(bool bKeepCurrentServer)
        {
            // The wait cursor covers the server scan, which can take a while on a network; since
            // the catch below swallows failures, the cursor is restored at the end in every case
            // that returns normally.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Both lists are rebuilt from scratch, which is why btnRefresh_Click saves the
                // current server and database texts before calling this method.
                comboBoxServer1.Items.Clear();
                comboBoxServer2.Items.Clear();

                // Enumeration goes through the Application object of the unconnected second server
                // object; the constructor calls this before any connection.
                sqldmoTypeLib.NameList sqlServers = m_sqlServer2.Application.ListAvailableSQLServers();
                // A null list is treated like an empty scan and leads to the "(local)" fallback
                // below.
                if(sqlServers != null)
                {
                    for(int i=0; i<sqlServers.Count; i++)
                    {
                        string strSQLSourceName = sqlServers.Item(i);
                        // Empty or null names are skipped so the combos hold only usable server
                        // names; both combos receive the same entries in the same order.
                        if(strSQLSourceName != null && strSQLSourceName.Length > 0)
                        {
                            comboBoxServer1.Items.Add(strSQLSourceName);
                            comboBoxServer2.Items.Add(strSQLSourceName);
                        }
                    }
                }
            }
            catch(System.Exception)
            {
            }

            if(comboBoxServer1.Items.Count == 0)
            {
                comboBoxServer1.Items.Add("(local)");
                // Selecting index 0 raises SelectedIndexChanged, so the reload flag for this side
                // is set as well.
                comboBoxServer1.SelectedIndex = 0;
            }
            if(comboBoxServer2.Items.Count == 0)
            {
                comboBoxServer2.Items.Add("(local)");
                comboBoxServer2.SelectedIndex = 0;
            }

            Cursor.Current = Cursors.Arrow;
        }//end of LoadAvailableServerList

        /// <summary>
        /// Fills the database list for side 1. It returns false when the username is empty or the
        /// connection fails; bPopMsg decides whether a message is shown. The list is read on an object
        /// of its own, disconnected afterwards; the tree's connection stays open. m_bServer1Changed is cleared only on
        /// success, so the next drop-down tries again.
        /// </summary>
        private bool LoadDatabaseNameComboBox1(bool bPopMsg)
        {
            bool bRet = true;
            // The tree keeps the connection its objects were read on; the list is read on an
            // object of its own, which the finally block closes before the tree's is put back.
            sqldmoTypeLib.SQLServer2Class sqlTreeServer1 = m_sqlServer1;
            m_sqlServer1 = new sqldmoTypeLib.SQLServer2Class();
            try
            {
                // Windows authentication ignores the username and password boxes; SQL
                // authentication requires a username before any connection is attempted.
                if(checkBoxUseWindowAuthentication1.Checked)
                {
                    m_sqlServer1.LoginSecure = true;
                    m_sqlServer1.AutoReConnect = false;
                    m_sqlServer1.Connect(comboBoxServer1.Text, "", "");
                }
                else
                {
                    string strUserName = textBoxUsername1.Text;
                    if(strUserName.Length == 0)
                    {
                        if(bPopMsg == true)
                        {
                            MessageBox.Show("The username field is Empty!", "Error",MessageBoxButtons.OK);
                        }
                        bRet = false;
                        // Returning here still runs the finally block.
                        return bRet;
                    }
                    m_sqlServer1.LoginSecure = false;
                    m_sqlServer1.AutoReConnect = false;
                    string strSQLServerName = comboBoxServer1.Text;
                    m_sqlServer1.Connect(strSQLServerName, textBoxUsername1.Text, textBoxPassword1.Text);
                }
                sqldmoTypeLib.Databases sqlDatabases = m_sqlServer1.Databases;
                // The combo is cleared only after Connect succeeded, so a failed connection leaves
                // the previously listed names in place.
                comboBoxDatabaseName1.Items.Clear();
                // DMO collections are 1-based, hence 1..Count inclusive.
                for(int i=1; i<=sqlDatabases.Count; i++)
                {
                    // Only the names are copied; the Database objects themselves are not kept,
                    // because this connection is closed in the finally block.
                    string strDatabaseName = sqlDatabases.Item(i, "").Name;
                    comboBoxDatabaseName1.Items.Add(strDatabaseName);
                }
                m_bServer1Changed = false;
            }
            catch(System.Exception ex)
            {
                string strMsg = ex.Message;
                int nIndex = strMsg.LastIndexOf("]");
                if(nIndex > 0)
                {
                    strMsg = strMsg.Substring(nIndex+1);
                }

                if(bPopMsg == true)
                {
                    MessageBox.Show("" + strMsg + " Please check your username and password!", "Error",MessageBoxButtons.OK);
                }
                bRet = false;
            }
            finally
            {
                // Runs on success, on failure and on the early return; the list is kept but the
                // connection is not.
                if (m_sqlServer1.VerifyConnection(sqldmoTypeLib.SQLDMO_VERIFYCONN_TYPE.SQLDMOConn_CurrentState))
                {
                    m_sqlServer1.DisConnect();
                }
                m_sqlServer1 = sqlTreeServer1;
            }
            return bRet;
        }//end of LoadDatabaseNameComboBox1

        /// <summary>
        /// Side-2 mirror of LoadDatabaseNameComboBox1, with the same temporary connection, early
        /// return on an empty username, message trimming and the finally block that restores the
        /// tree's connection.
        /// </summary>
        private bool LoadDatabaseNameComboBox2(bool bPopMsg)
        {
            bool bRet = true;
            // The tree keeps the connection its objects were read on; the list is read on an
            // object of its own, which the finally block closes before the tree's is put back.
            sqldmoTypeLib.SQLServer2Class sqlTreeServer2 = m_sqlServer2;
            m_sqlServer2 = new sqldmoTypeLib.SQLServer2Class();
            try
            {
                if(checkBoxUseWindowAuthentication2.Checked)
                {
                    m_sqlServer2.LoginSecure = true;
                    m_sqlServer2.AutoReConnect = false;
                    m_sqlServer2.Connect(comboBoxServer2.Text, "", "");
                }
                else
                {
                    string strUserName = textBoxUsername2.Text;
                    if(strUserName.Length == 0)
                    {
                        if(bPopMsg == true)
                        {
                            MessageBox.Show("The username field is Empty!", "Error",MessageBoxButtons.OK);
                        }
                        bRet = false;
                        // The finally block still runs on this return; the temporary object never
                        // connected, so it is not disconnected, and m_sqlServer2 gets the tree's
                        // object back.
                        return bRet;
                    }
                    m_sqlServer2.LoginSecure = false;
                    m_sqlServer2.AutoReConnect = false;
                    string strSQLServerName = comboBoxServer2.Text;
                    m_sqlServer2.Connect(strSQLServerName, textBoxUsername2.Text, textBoxPassword2.Text);
                }
                sqldmoTypeLib.Databases sqlDatabases = m_sqlServer2.Databases;
                // As on side 1, the list is cleared only after a successful connect, and names are
                // read 1-based, from 1 to Count inclusive.
                comboBoxDatabaseName2.Items.Clear();
                for(int i=1; i<=sqlDatabases.Count; i++)
                {
                    string strDatabaseName = sqlDatabases.Item(i, "").Name;
                    comboBoxDatabaseName2.Items.Add(strDatabaseName);
                }
                // Cleared only when every step succeeded, so a failed load is retried on the next
                // drop-down of the side-2 database combo.
                m_bServer2Changed = false;
            }
            catch(System.Exception ex)
            {
                string strMsg = ex.Message;
                int nIndex = strMsg.LastIndexOf("]");
                if(nIndex > 0)
                {
                    strMsg = strMsg.Substring(nIndex+1);
                }
                if(bPopMsg == true)
                {
                    MessageBox.Show("" + strMsg + " Please check your username and password!", "Error",MessageBoxButtons.OK);
                }
                bRet = false;
            }
            finally
            {
                if (m_sqlServer2.VerifyConnection(sqldmoTypeLib.SQLDMO_VERIFYCONN_TYPE.SQLDMOConn_CurrentState))
                {
                    m_sqlServer2.DisConnect();
                }
                m_sqlServer2 = sqlTreeServer2;
            }
            return bRet;
        }

        /// <summary>
        /// Reloads only when the server changed since the last successful load, so opening the list
        /// again does not reconnect.
        /// </summary>
        private void comboBoxDatabaseName1_DropDown(object sender, System.EventArgs e)
        {
            if(m_bServer1Changed)
            {
                LoadDatabaseNameComboBox1(true);
            }
        }

        /// <summary>
        /// Side-2 mirror; with bPopMsg true a failed load is reported, and the flag stays set so
        /// opening the list again retries.
        /// </summary>
        private void comboBoxDatabaseName2_DropDown(object sender, System.EventArgs e)
        {
            if(m_bServer2Changed)
            {
                LoadDatabaseNameComboBox2(true);
            }
        }

        /// <summary>
        /// Builds the tree from scratch: a root node for the database, then four folders whose
        /// order is fixed. Stored procedures are at Nodes[0].Nodes[0], tables at [1], user defined
        /// functions at [2] and views at [3]. ValidComparingObjectByRefresh finds folders by these
        /// positions, so reordering the blocks below breaks it. System objects are left out.
        /// sqlDatabase must be non-null, because its collections are read before the try. Any
        /// exception stops filling the tree without a message.
        /// </summary>
        private void LoadSQLDatabase(TreeView treeViewLocal, sqldmoTypeLib.Database2 sqlDatabase)
        {
            Cursor.Current = Cursors.WaitCursor;
            int nValidObjectNumber = 0;
            sqldmoTypeLib.Tables sqlTables = sqlDatabase.Tables;
            sqldmoTypeLib.StoredProcedures sqlStoredProcedures = sqlDatabase.StoredProcedures;
            sqldmoTypeLib.Views sqlViews = sqlDatabase.Views;
            sqldmoTypeLib.UserDefinedFunctions sqlUsrDefFuncs = sqlDatabase.UserDefinedFunctions;
            sqldmoTypeLib.UserDefinedDatatypes sqlUsrDefDataTypes = sqlDatabase.UserDefinedDatatypes;
            try 
            {
                // BeginUpdate suppresses repainting while nodes are added; EndUpdate is called on
                // both the normal path and the exception path, so the tree does not stay frozen
                // after a failure.
                treeViewLocal.BeginUpdate();
                // The image list is attached each time a tree is loaded; every node's image index
                // refers into it.
                treeViewLocal.ImageList=imageList1;
                // Clearing removes the previous nodes together with the DMO objects they embedded,
                // so nothing left in the tree refers to an earlier connection.
                treeViewLocal.Nodes.Clear();
                // The image indexes are ItemIcon values, which follow the order in which
                // InitializeCustomizedControls adds the images to imageList1.
                RayTreeNode rayNode = new RayTreeNode(sqlDatabase.Name, (int)ItemIcon.SQL_DATABASE_ICON, (int)ItemIcon.SQL_DATABASE_ICON, "", (int)NodeType.NODE_DATABASE_PROJ);
                treeViewLocal.Nodes.Add(rayNode);

                if(rayNode.IsVisible == false)
                {
                    rayNode.EnsureVisible();
                }

                nValidObjectNumber = 0;
                // Stored procedures must stay first; ValidComparingObjectByRefresh reads this
                // folder as Nodes[0].Nodes[0].
                RayTreeNode rayNodeStoredProcs = new RayTreeNode(GetStoredProcedureProjectFolderName(), (int)ItemIcon.SQL_STOREDPROC_FOLDER_ICON, (int)ItemIcon.SQL_STOREDPROC_FOLDER_ICON, sqlStoredProcedures, (int)NodeType.NODE_DATABASE_STORED_PROCS);
                treeViewLocal.Nodes[0].Nodes.Add(rayNodeStoredProcs);
                if(rayNodeStoredProcs.IsVisible == false)
                {
                    rayNodeStoredProcs.EnsureVisible();
                }
                // A null collection still leaves an empty folder node in place, so the four folder
                // positions stay fixed for the refresh lookup.
                if (sqlStoredProcedures != null)
                {
                    for (int nCount = 1; nCount <= sqlStoredProcedures.Count; nCount++)
                    {
                        // Items are fetched by 1-based index, from 1 to Count inclusive, as for
                        // every DMO collection in this form.
                        sqldmoTypeLib._StoredProcedure sqlObject = sqlStoredProcedures.Item(nCount, "");
                        if (sqlObject.SystemObject == false)
                        {
                            nValidObjectNumber++;
                            string strFileName = sqlObject.Name;
                            // Each item node embeds its DMO object; AfterSelect copies it into
                            // m_compareObj1 or m_compareObj2, and
                            // GenerateStoredProcedureDifference casts it back to _StoredProcedure.
                            RayTreeNode rayNode2 = new RayTreeNode(strFileName, (int)ItemIcon.SQL_STOREDPROC_ICON, (int)ItemIcon.SQL_STOREDPROC_ICON, sqlObject, (int)NodeType.NODE_DATABASE_STORED_PROC);
                            rayNode2.ForeColor = FILE_COLOR.COLOR_DATABASE_FILE_CHECKEDIN;
                            rayNode2.ImageIndex = (int)ItemIcon.SQL_STOREDPROC_ICON;
                            rayNode2.SelectedImageIndex = (int)ItemIcon.SQL_STOREDPROC_ICON;
                            rayNodeStoredProcs.Nodes.Add(rayNode2);
                        }
                    }
                }

                nValidObjectNumber = 0;
                //create folder for table
                RayTreeNode rayNodeTables = new RayTreeNode(GetTablesProjectFolderName(), (int)ItemIcon.SQL_TABLE_FOLDER_ICON, (int)ItemIcon.SQL_TABLE_FOLDER_ICON, sqlTables, (int)NodeType.NODE_DATABASE_TABLES);
                // Added second, so it is Nodes[0].Nodes[1], the position
                // ValidComparingObjectByRefresh uses for tables.
                treeViewLocal.Nodes[0].Nodes.Add(rayNodeTables);
                if(rayNodeTables.IsVisible == false)
                {
                    rayNodeTables.EnsureVisible();
                }
                if (sqlTables != null)
                {
                    for (int nCount = 1; nCount <= sqlTables.Count; nCount++)
                    {
                        sqldmoTypeLib._Table sqlObject = sqlTables.Item(nCount, "");
                        if (sqlObject.SystemObject == false)
                        {
                            nValidObjectNumber++;
                            string strFileName = sqlObject.Name;

                            // Table nodes embed the _Table object, which GetTableScript scripts
                            // and IsTwoTableHasSameStructure reads column by column.
                            RayTreeNode rayNode2 = new RayTreeNode(strFileName, (int)ItemIcon.SQL_TABLE_ICON, (int)ItemIcon.SQL_TABLE_ICON, sqlObject, (int)NodeType.NODE_DATABASE_TABLE);
                            rayNode2.ForeColor = FILE_COLOR.COLOR_DATABASE_FILE_CHECKEDIN;
                            rayNode2.ImageIndex = (int)ItemIcon.SQL_TABLE_ICON;
                            rayNode2.SelectedImageIndex = (int)ItemIcon.SQL_TABLE_ICON;
                            rayNodeTables.Nodes.Add(rayNode2);
                        }
                    }
                }

                nValidObjectNumber = 0;
                //create folder for user defined functions
                RayTreeNode rayNodeUsrDefFuncs = new RayTreeNode(GetUserDefinedFunctionProjectFolderName(), (int)ItemIcon.SQL_USERDEFFUNC_FOLDER_ICON, (int)ItemIcon.SQL_USERDEFFUNC_FOLDER_ICON, sqlUsrDefFuncs, (int)NodeType.NODE_DATABASE_USER_DEF_FUNCS);
                // Added third, so user defined functions sit at Nodes[0].Nodes[2] for the refresh
                // lookup.
                treeViewLocal.Nodes[0].Nodes.Add(rayNodeUsrDefFuncs);
                if(rayNodeUsrDefFuncs.IsVisible == false)
                {
                    rayNodeUsrDefFuncs.EnsureVisible();
                }
                if (sqlUsrDefFuncs != null)
                {
                    for (int nCount = 1; nCount <= sqlUsrDefFuncs.Count; nCount++)
                    {
                        sqldmoTypeLib._UserDefinedFunction sqlObject = sqlUsrDefFuncs.Item(nCount, "");
                        if (sqlObject.SystemObject == false)
                        {
                            nValidObjectNumber++;
                            string strFileName = sqlObject.Name;
                            RayTreeNode rayNode2 = new RayTreeNode(strFileName, (int)ItemIcon.SQL_USERDEFFUNC_ICON, (int)ItemIcon.SQL_USERDEFFUNC_ICON, sqlObject, (int)NodeType.NODE_DATABASE_USER_DEF_FUNC);
                            rayNode2.ForeColor = FILE_COLOR.COLOR_DATABASE_FILE_CHECKEDIN;
                            rayNode2.ImageIndex = (int)ItemIcon.SQL_USERDEFFUNC_ICON;
                            rayNode2.SelectedImageIndex = (int)ItemIcon.SQL_USERDEFFUNC_ICON;
                            rayNodeUsrDefFuncs.Nodes.Add(rayNode2);
                        }
                    }
                }

                nValidObjectNumber = 0;
                //create folder for views
                RayTreeNode rayNodeViews = new RayTreeNode(GetViewsProjectFolderName(), (int)ItemIcon.SQL_VIEW_FOLDER_ICON, (int)ItemIcon.SQL_VIEW_FOLDER_ICON, sqlViews, (int)NodeType.NODE_DATABASE_VIEWS);
                // Added fourth and last, so views sit at Nodes[0].Nodes[3] for the refresh lookup.
                treeViewLocal.Nodes[0].Nodes.Add(rayNodeViews);
                if(rayNodeViews.IsVisible == false)
                {
                    rayNodeViews.EnsureVisible();
                }
                if (sqlViews != null)
                {
                    for (int nCount = 1; nCount <= sqlViews.Count; nCount++)
                    {
                        sqldmoTypeLib._View sqlObject = sqlViews.Item(nCount, "");
                        if (sqlObject.SystemObject == false)
                        {
                            nValidObjectNumber++;
                            string strFileName = sqlObject.Name;
                            RayTreeNode rayNode2 = new RayTreeNode(strFileName, (int)ItemIcon.SQL_VIEW_ICON, (int)ItemIcon.SQL_VIEW_ICON, sqlObject, (int)NodeType.NODE_DATABASE_VIEW);
                            rayNode2.ForeColor = FILE_COLOR.COLOR_DATABASE_FILE_CHECKEDIN;
                            rayNode2.ImageIndex = (int)ItemIcon.SQL_VIEW_ICON;
                            rayNode2.SelectedImageIndex = (int)ItemIcon.SQL_VIEW_ICON;
                            rayNodeViews.Nodes.Add(rayNode2);
                        }
                    }
                }
                // Expanding the root shows the four folders; their items stay collapsed until the
                // user opens them.
                rayNode.Expand();

                treeViewLocal.EndUpdate();
            }
            catch (System.Exception ex)
            {
                // The exception text is not shown or logged; folders and items added before the
                // failure stay in the tree.
                ex.ToString();
                treeViewLocal.EndUpdate();
            }
            Cursor.Current = Cursors.Default;
        }

        private void HighlightSelectedObject()
        {
            if (m_rayTreeNode != null)
            {
                string strResult = GetNodeTypeString(m_nObject1NodeType);
                textBoxCompareObjName1.Text = m_strObject1Name;
                labelObjectType1.Text = strResult;
            }
        }

        /// <summary>
        /// 10 is the database, odd codes 11–19 are folders, and the next even code is an item
        /// inside that folder (11 Tables, 12 Table). 0 and any other value give "Unknown Type".
        /// </summary>
        public string GetNodeTypeString(int nNodeType)
        {
            if (nNodeType == (int)NodeType.NODE_DATABASE_PROJ)
            {
                return "Database";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_TABLES)
            {
                return "Tables";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_TABLE)
            {
                return "Table";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_VIEWS)
            {
                return "Views";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_VIEW)
            {
                return "View";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_STORED_PROCS)
            {
                return "Stored Procedures";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_STORED_PROC)
            {
                return "Stored Procedure";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_USER_DEF_FUNCS)
            {
                return "User Defined Functions";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_USER_DEF_FUNC)
            {
                return "User Defined Function";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_USER_DEF_DATA_TYPES)
            {
                return "User Defined Data Types";
            }
            else if (nNodeType == (int)NodeType.NODE_DATABASE_USER_DEF_DATA_TYPE)
            {
                return "User Defined Data Type";
            }
            else
            {
                return "Unknown Type";
            }
        }


        /// <summary>
        /// Stores the three values btnCompare_Click reads. Every node in these trees is a
        /// RayTreeNode, so the cast holds.
        /// </summary>
        private void treeViewDatabase1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            RayTreeNode selectedNode = (RayTreeNode) treeViewDatabase1.SelectedNode;
            m_nObject1NodeType = selectedNode.TreeNodeType;
            m_strObject1Name = selectedNode.Text;
            m_compareObj1 = selectedNode.EmbeddedObject;

            // The label and text box only echo the selection for the user; btnCompare_Click reads
            // the fields set above, not these controls.
            string strResult = GetNodeTypeString(m_nObject1NodeType);
            textBoxCompareObjName1.Text = m_strObject1Name;
            labelObjectType1.Text = strResult;
        }

        /// <summary>
        /// Side-2 mirror; these three side-2 fields are what btnCompare_Click and
        /// ValidComparingObjectByRefresh read for the second object.
        /// </summary>
        private void treeViewDatabase2_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            RayTreeNode selectedNode = (RayTreeNode) treeViewDatabase2.SelectedNode;
            m_nObject2NodeType = selectedNode.TreeNodeType;
            m_strObject2Name = selectedNode.Text;
            m_compareObj2 = selectedNode.EmbeddedObject;

            string strResult = GetNodeTypeString(m_nObject2NodeType);
            textBoxCompareObjName2.Text = m_strObject2Name;
            labelObjectType2.Text = strResult;
        }

        /// <summary>
        /// Shown only for the trial status.
        /// </summary>
        public static void PopUpLicenseInfoWindow()
        {
            // The dialog gets the status and message as GetLicenseInfo last set them.
            if (m_nVersionStatus == 1)  //trial version
            {
                LicenseInfoDlg licenseInfoDlg = new LicenseInfoDlg(m_nVersionStatus, m_strLicenseInfoMsg);
                licenseInfoDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Steps run in a fixed order: type check, license gate, trial count, a fresh read of both
        /// trees, temp-file cleanup, then dispatch on the node type. Folder and database types (10,
        /// 11, 13, 15, 17) open the multi-object window. Single objects with different names get a
        /// two-file diff in out.html. Objects with the same name go to the project diff window.
        /// </summary>
        public void btnCompare_Click(object sender, System.EventArgs e)
        {
            // Two unselected sides both have type 0 and pass this check; the next check catches
            // them.
            if (m_nObject1NodeType != m_nObject2NodeType)
            {
                MessageBox.Show(this, "The two selected comparing objects are of different types!", "Warning", MessageBoxButtons.OK);
                return;
            }
            if (m_nObject1NodeType == (int)NodeType.NODE_TYPE_NONE)
            {
                MessageBox.Show(this, "No comparing objects are selected!", "Warning", MessageBoxButtons.OK);
                return;
            }

            // Status values 3, 4 and 5 never reach a comparison. Answering Yes closes quietly; any
            // other answer shows the warning.
            if (m_nVersionStatus == 3 || m_nVersionStatus == 5 || m_nVersionStatus == 4)
            {
                LicenseInfoDlg licenseInfoDlg = new LicenseInfoDlg(m_nVersionStatus, m_strLicenseInfoMsg);
                DialogResult dlgResult = licenseInfoDlg.ShowDialog();
                if (dlgResult == DialogResult.Yes)
                {
                    return;
                }
                MessageBox.Show(this, "The license for this product is not valid, you can't continue!", "Warning", MessageBoxButtons.OK);
                return;
            }

            // Trial only: UsedTimes goes up by one per compare, and the license dialog appears on
            // every even count (2, 4, 6…). A missing or non-integer value restarts the count at 1.
            // If the key itself is missing, both writes fail and nTimes stays 1, so no dialog
            // appears.
            if (m_nVersionStatus == 1)
            {
                // Opened writable because the new count is written back; the cast to int fails
                // unless the value was stored as a 32-bit number.
                RegistryKey keyCU = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ElteBex\\SQLDBCompare", true);
                int nTimes = 0;
                try
                {
                    nTimes = (int)keyCU.GetValue("UsedTimes");
                    nTimes++;
                    keyCU.SetValue("UsedTimes", nTimes);
                }
                catch (System.Exception)
                {
                    nTimes = 0;
                    try
                    {
                        nTimes++;
                        keyCU.SetValue("UsedTimes", nTimes);
                    }
                    catch (System.Exception)
                    {
                    }
                }

                // Example: a stored 3 becomes 4, is saved, and 4 % 2 is 0, so the dialog shows; a
                // stored 4 becomes 5 and the compare goes on without it.
                if (nTimes % 2 == 0)
                {
                    LicenseInfoDlg licenseInfoDlg = new LicenseInfoDlg(m_nVersionStatus, m_strLicenseInfoMsg);
                    DialogResult dlgResult = licenseInfoDlg.ShowDialog();
                    // Yes ends the compare before anything is read from the databases; any other
                    // answer continues to the comparison.
                    if (dlgResult == DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            // The button stays disabled while the compare runs and is enabled again when the
            // refresh check fails or the dispatch ends.
            btnCompare.Enabled = false;

            // Must come before any diff: it re-reads both databases, so objects dropped since
            // selection are reported rather than scripted.
            if (ValidComparingObjectByRefresh(sender, e) == false)
            {
                btnCompare.Enabled = true;
                return;
            }

            // One fixed output name in the temp folder. A leftover file is made writable before
            // deleting, because File.Delete fails on read-only files.
            string strOutFile = strLocalTempWorkingFolder + "out.html";
            // Header text passed to the diff viewer; it is set only on the paths that open the
            // viewer.
            string strDiffType = "";

            // Read after the refresh check so that labels and messages use what the combos show at
            // this moment.
            string strSQLServer1 = comboBoxServer1.Text;
            string strSQLServer2 = comboBoxServer2.Text;
            string strDB1 = comboBoxDatabaseName1.Text;
            string strDB2 = comboBoxDatabaseName2.Text;

            // These strings label the two sides in diffs and messages. When both servers have the
            // same name (case ignored), the database names tell the sides apart. For example,
            // "SRV" with DB_A and "srv" with DB_B gives labels "DB_A" and "DB_B".
            string strDST1 = strSQLServer1;
            string strDST2 = strSQLServer2;
            if(strSQLServer1.ToLower().Equals(strSQLServer2.ToLower()) == true)
            {
                strDST1 = strDB1;
                strDST2 = strDB2;
            }

            // The folder may have been removed since the last compare; every writer of temp files
            // in this form also creates it on demand.
            if(Directory.Exists(strLocalTempWorkingFolder) == false)
            {
                Directory.CreateDirectory(strLocalTempWorkingFolder);
            }
            if(File.Exists(strOutFile))
            {
                File.SetAttributes(strOutFile,FileAttributes.Normal);
                File.Delete(strOutFile);
            }

            // The type checks below are separate ifs on one value, so at most one branch runs.
            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_PROJ)
            {
                // Whole database: four thread-pool passes fill one project diff window, one pass
                // per folder type.
                GetTwoProjectsDiff();
            }

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_TABLES)
            {
                GetTwoTableProjsDiff();
            }

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_TABLE)
            {
                // The options dialog decides between comparing structure and comparing data; any
                // result other than OK ends the table branch with nothing compared.
                TableCompareOptionDlg tblCompareDlg = new TableCompareOptionDlg();
                DialogResult dlgResult1 = tblCompareDlg.ShowDialog();
                if (dlgResult1 == DialogResult.OK) 
                {
                    if (tblCompareDlg.IsCompareTableStructure())//comparing table structure
                    {
                        // Names are compared trimmed and case-insensitively. Different names give
                        // a direct script diff; the same name goes to the project diff window.
                        if (!m_strObject1Name.Trim().ToLower().Equals(m_strObject2Name.Trim().ToLower()))
                        {
                            strDiffType = "Tables";
                            Cursor.Current = Cursors.WaitCursor;
                            // GenerateTableDifference shows its own message and returns false when
                            // the scripts match, so the viewer opens only when a difference was
                            // written.
                            if (GenerateTableDifference(strOutFile, m_compareObj1, m_compareObj2, strDST1, strDST2))
                            {
                                Cursor.Current = Cursors.Default;
                                ShowDifferenceContent(strDiffType, strOutFile);
                            }
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            // Same name on both sides, ignoring case and outer spaces: the pair is
                            // shown in the project diff window instead of a two-file diff.
                            GetTwoObjDiffInProjDiffWindow(m_nObject1NodeType, m_compareObj1, m_compareObj2);
                        }
                    }
                    else
                    {
                        // Data comparison: tables whose columns match by position in name and type
                        // get the single column chooser; otherwise the two-table column selector
                        // opens.
                        sqldmoTypeLib._Table Table1 = (sqldmoTypeLib._Table)m_compareObj1;
                        sqldmoTypeLib._Table Table2 = (sqldmoTypeLib._Table)m_compareObj2;

                        // Example: (Id int, Name varchar) on both sides opens
                        // ChooseTableColumnsToCompareDlg; an extra column on one side, or the same
                        // columns in another order, opens SelectColumnsFromTwoTablesDlg.
                        if (IsTwoTableHasSameStructure(m_compareObj1, m_compareObj2))
                        {
                            ChooseTableColumnsToCompareDlg chooseColDlg = new ChooseTableColumnsToCompareDlg(strDST1, Table1, strDST2, Table2);
                            chooseColDlg.ShowDialog();
                        }
                        else
                        {
                            SelectColumnsFromTwoTablesDlg chooseColDlg = new SelectColumnsFromTwoTablesDlg(strDST1, Table1, strDST2, Table2);
                            chooseColDlg.ShowDialog();
                        }
                    }
                }//end of if(dlgResult1 == DialogResult.OK) 
            }//end if table

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_VIEWS)
            {
                // Views folder: one pass over both view collections, shown in a project diff
                // window.
                GetTwoViewProjsDiff();
            }

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_VIEW)
            {
                // Example: "Sales " and "sales" trim and lower-case to the same text, so the pair
                // goes to the project diff window; "Sales" and "Sales2" get a direct diff.
                if (!m_strObject1Name.Trim().ToLower().Equals(m_strObject2Name.Trim().ToLower()))
                {
                    strDiffType = "Views";
                    Cursor.Current = Cursors.WaitCursor;
                    // A false return means the views matched and a message was already shown, so
                    // no viewer opens.
                    if (GenerateViewDifference(strOutFile, m_compareObj1, m_compareObj2, strDST1, strDST2))
                    {
                        Cursor.Current = Cursors.Default;
                        ShowDifferenceContent(strDiffType, strOutFile);
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    GetTwoObjDiffInProjDiffWindow(m_nObject1NodeType, m_compareObj1, m_compareObj2);
                }
            }

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_STORED_PROCS)
            {
                // Stored procedures folder: one pass over both collections, shown in a project
                // diff window.
                GetTwoStoredProcedureProjsDiff();
            }

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_STORED_PROC)
            {
                // Same name rule as for views: names that still differ after trimming and
                // lower-casing get a direct diff written to out.html.
                if (!m_strObject1Name.Trim().ToLower().Equals(m_strObject2Name.Trim().ToLower()))
                {
                    strDiffType = "Stored Procedures";
                    Cursor.Current = Cursors.WaitCursor;
                    if (GenerateStoredProcedureDifference(strOutFile, m_compareObj1, m_compareObj2, strDST1, strDST2))
                    {
                        Cursor.Current = Cursors.Default;
                        ShowDifferenceContent(strDiffType, strOutFile);
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    GetTwoObjDiffInProjDiffWindow(m_nObject1NodeType, m_compareObj1, m_compareObj2);
                }
            }

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_USER_DEF_FUNCS)
            {
                // User defined functions folder: one pass over both collections, shown in a
                // project diff window.
                GetTwoUserDefinedFuncsProjDiff();
            }

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_USER_DEF_FUNC)
            {
                // Same name rule again: fnA against fnB gives a direct diff, while GetTotal
                // against gettotal opens the project diff window.
                if (!m_strObject1Name.Trim().ToLower().Equals(m_strObject2Name.Trim().ToLower()))
                {
                    strDiffType = "User Defined Functions";
                    Cursor.Current = Cursors.WaitCursor;
                    if (GenerateUserDefinedFunctionDifference(strOutFile, m_compareObj1, m_compareObj2, strDST1, strDST2))
                    {
                        Cursor.Current = Cursors.Default;
                        ShowDifferenceContent(strDiffType, strOutFile);
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    GetTwoObjDiffInProjDiffWindow(m_nObject1NodeType, m_compareObj1, m_compareObj2);
                }
            }

            if (m_nObject1NodeType == (int)NodeType.NODE_DATABASE_USER_DEF_DATA_TYPE)
            {
                strDiffType = "User Defined Data Type";
                return;
            }

            // Reached after every branch above that returns normally, so the button can be used
            // again.
            btnCompare.Enabled = true;
        }


        /// <summary>
        /// The diff file is deleted once the viewer closes, so every compare writes a new one.
        /// </summary>
        public void ShowDifferenceContent(string strHeader, string strDiffFile)
        {
            // Generate*Difference can return true without writing the file when the first object's
            // text is empty; this check turns that case into a message.
            if (File.Exists(strDiffFile) == false)
            {
                MessageBox.Show("The file " + strDiffFile + " does not exist!");
                return;
            }

            ShowDiffDlg showDiffDlg = new ShowDiffDlg(strHeader, strDiffFile);
            showDiffDlg.ShowDialog();
            // Deleted only after ShowDialog returns, because the viewer reads the file while it is
            // open.
            File.Delete(strDiffFile);
        }

        /// <summary>
        /// Replaces any existing file. The content is trimmed and ends with exactly one line break.
        /// </summary>
        public static void GenerateDiffFileByString(string strContent, string strDiffFile)
        {
            // Static, so it can be called without a form instance; the temp folder is created here
            // just as the other writers create it.
            if (Directory.Exists(strLocalTempWorkingFolder) == false)
            {
                Directory.CreateDirectory(strLocalTempWorkingFolder);
            }
            if (File.Exists(strDiffFile))
            {
                File.SetAttributes(strDiffFile, FileAttributes.Normal);
                File.Delete(strDiffFile);
            }
            // A StreamWriter opened on a path writes UTF-8 by default, unlike the UTF-7 files the
            // Create*FileFromDatabase methods write; the using block closes the file even when
            // writing throws.
            using (StreamWriter sw = new StreamWriter(strDiffFile))
            {
                // Example: "  abc \r\n" is written as "abc" followed by one line break.
                sw.Write(strContent.Trim());
                sw.WriteLine("");
            }
        }

        /// <summary>
        /// Runs DiffEngine over two files already on disk and writes the labelled result to
        /// strDiffFile; callers must write both input files before calling.
        /// </summary>
        private void GenerateDiffFileByUtilityDiff(string strDestFile1, string strLabel1, string strDestFile2, string strLabel2, string strDiffFile)
        {
            BestCommonObj.FileOptions options = new BestCommonObj.FileOptions();
            options.SetOption("case", "no");
            options.SetOption("indent","no");

            DiffEngine engine = new DiffEngine();
            engine.DoDiff("$BE$T$", strDestFile1,strLabel1, strDestFile2,strLabel2, strDiffFile,options);
        }

        /// <summary>
        /// Returns false after reporting that the texts are equal, so the caller skips the viewer.
        /// If the first text is empty, nothing is written and true is still returned; the caller
        /// then reports the out file as missing.
        /// </summary>
        public bool GenerateUserDefinedFunctionDifference(string strOutFile, object obj1, object obj2, string strDB1, string strDB2)
        {
            sqldmoTypeLib._UserDefinedFunction sqlUserDefinedFunction1 = (sqldmoTypeLib._UserDefinedFunction)obj1;
            sqldmoTypeLib._UserDefinedFunction sqlUserDefinedFunction2 = (sqldmoTypeLib._UserDefinedFunction)obj2;

            // The suffixes keep two objects with the same name apart in the temp folder;
            // "GetTotal" becomes "GetTotal_1" and "GetTotal_2".
            string strFileName1 = sqlUserDefinedFunction1.Name + "_1";
            string strFileName2 = sqlUserDefinedFunction2.Name + "_2";

            string strDestFile1 = strLocalTempWorkingFolder + strFileName1;
            string strDestFile2 = strLocalTempWorkingFolder + strFileName2;

            // The Text property holds the function's stored definition; an empty first text skips
            // the equality check and the diff entirely.
            string strSQL1 = sqlUserDefinedFunction1.Text;
            string strSQL2 = sqlUserDefinedFunction2.Text;
            // Only the first text is tested for content; an empty second text still goes to the
            // equality check and the diff.
            if (strSQL1 != null && strSQL1.Length > 0)
            {
                // Equality is decided by ProjectDiffDlg.IsTwoSQLScriptStringSame, not by plain
                // string comparison.
                if (ProjectDiffDlg.IsTwoSQLScriptStringSame(strSQL1, strSQL2))
                {
                    MessageBox.Show(this, "The two User Defined Functions are the same!", "Information", MessageBoxButtons.OK);
                    return false;
                }

                // Example: function GetTotal with side label SRV1 gives "User Defined Function 1:
                // GetTotal (on SRV1)".
                string strLabel1 = "User Defined Function 1: " + sqlUserDefinedFunction1.Name + " (on " + strDB1 + ")";
                string strLabel2 = "User Defined Function 2: " + sqlUserDefinedFunction2.Name + " (on " + strDB2 + ")";

                // The files are written only after equality is ruled out, so equal functions leave
                // no temp files behind.
                CreateUserDefinedFunctionFileFromDatabase(strFileName1, sqlUserDefinedFunction1);
                CreateUserDefinedFunctionFileFromDatabase(strFileName2, sqlUserDefinedFunction2);

                GenerateDiffFileByUtilityDiff(strDestFile1, strLabel1, strDestFile2, strLabel2, strOutFile);
            }

            return true;
        }//end of GenerateUserDefinedFunctionDifference(...)

        /// <summary>
        /// Same flow as GenerateUserDefinedFunctionDifference, for stored procedures: equality
        /// check on the texts, then two temp files, then the diff into strOutFile.
        /// </summary>
        public bool GenerateStoredProcedureDifference(string strOutFile, object obj1, object obj2, string strDB1, string strDB2)
        {
            sqldmoTypeLib._StoredProcedure sqlStoreProcedure1 = (sqldmoTypeLib._StoredProcedure)obj1;
            sqldmoTypeLib._StoredProcedure sqlStoreProcedure2 = (sqldmoTypeLib._StoredProcedure)obj2;

            // Same naming as the function diff: name plus "_1" or "_2" in the temp folder.
            string strFileName1 = sqlStoreProcedure1.Name + "_1";
            string strFileName2 = sqlStoreProcedure2.Name + "_2";

            string strDestFile1 = strLocalTempWorkingFolder + strFileName1;
            string strDestFile2 = strLocalTempWorkingFolder + strFileName2;

            string strSQL1 = sqlStoreProcedure1.Text;
            string strSQL2 = sqlStoreProcedure2.Text;
            if (strSQL1 != null && strSQL1.Length > 0)
            {
                    // A match returns false after the message, and the caller then skips the
                    // viewer.
                    if (ProjectDiffDlg.IsTwoSQLScriptStringSame(strSQL1, strSQL2))
                    {
                        MessageBox.Show(this, "The two Stored Procedures are the same!", "Information", MessageBoxButtons.OK);
                        return false;
                    }

                // Example: procedure Load on DB_A gives "Stored Procedure1: Load (on DB_A)".
                string strLabel1 = "Stored Procedure1: " + sqlStoreProcedure1.Name + " (on " + strDB1 + ")";
                string strLabel2 = "Stored Procedure2: " + sqlStoreProcedure2.Name + " (on " + strDB2 + ")";

                CreateStoredProcedureFileFromDatabase(strFileName1, sqlStoreProcedure1);
                CreateStoredProcedureFileFromDatabase(strFileName2, sqlStoreProcedure2);

                GenerateDiffFileByUtilityDiff(strDestFile1, strLabel1, strDestFile2, strLabel2, strOutFile);
            }

            return true;
        }//end of GenerateStoredProcedureDifference(....)


        /// <summary>
        /// Same flow again, for views: equality check on the texts, then two temp files, then the
        /// diff into strOutFile.
        /// </summary>
        public bool GenerateViewDifference(string strOutFile, object obj1, object obj2, string strDB1, string strDB2)
        {
            sqldmoTypeLib._View sqlView1 = (sqldmoTypeLib._View)obj1;
            sqldmoTypeLib._View sqlView2 = (sqldmoTypeLib._View)obj2;

            // Same naming as the function diff: name plus "_1" or "_2" in the temp folder.
            string strFileName1 = sqlView1.Name + "_1";
            string strFileName2 = sqlView2.Name + "_2";

            string strDestFile1 = strLocalTempWorkingFolder + strFileName1;
            string strDestFile2 = strLocalTempWorkingFolder + strFileName2;

            string strSQL1 = sqlView1.Text;
            string strSQL2 = sqlView2.Text;
            if (strSQL1 != null && strSQL1.Length > 0)
            {
                if (ProjectDiffDlg.IsTwoSQLScriptStringSame(strSQL1, strSQL2))
                {
                    MessageBox.Show(this, "The two Views are the same!", "Information", MessageBoxButtons.OK);
                    return false;
                }

                // Example: view Active on SRV1 gives "View1: Active (on SRV1)".
                string strLabel1 = "View1: " + sqlView1.Name + " (on " + strDB1 + ")" ;
                string strLabel2 = "View2: " + sqlView2.Name + " (on " + strDB2 + ")";

                CreateViewFileFromDatabase(strFileName1, sqlView1);
                CreateViewFileFromDatabase(strFileName2, sqlView2);

                GenerateDiffFileByUtilityDiff(strDestFile1, strLabel1, strDestFile2, strLabel2, strOutFile);
            }

            return true;
        }//end of GenerateViewDifference(...)

        /// <summary>
        /// Same structure means the same column count, and at each position the same name
        /// (case-sensitive) and datatype. (Id int, Name varchar) and (Name varchar, Id int) are
        /// different. Columns are read 1-based.
        /// </summary>
        public static bool IsTwoTableHasSameStructure(object t_table1, object t_table2)
        {
            sqldmoTypeLib._Table Table1 = (sqldmoTypeLib._Table)t_table1;
            sqldmoTypeLib._Table Table2 = (sqldmoTypeLib._Table)t_table2;

            // A count mismatch decides at once, without reading any column.
            if (Table1.Columns.Count != Table2.Columns.Count)
            {
                return false;
            }
            else
            {
                for (int i = 1; i <= Table1.Columns.Count; i++ )
                {
                    sqldmoTypeLib._Column col1 = Table1.Columns.Item(i);
                    sqldmoTypeLib._Column col2 = Table2.Columns.Item(i);
                    // Only Name and Datatype are compared; other column properties are not read,
                    // so two columns with equal names and type names count as the same.
                    if(col1.Name.Equals(col2.Name) && col1.Datatype.Equals(col2.Datatype) )
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }//end of else 
        }//end of IsTwoTableHasSameStructure

        /// <summary>
        /// Scripts both tables into the temp files that the diff then reads. When the scripts
        /// match, row counts are still compared and reported. The return is false whenever no diff
        /// is produced, so the caller shows nothing.
        /// </summary>
        public bool GenerateTableDifference(string strOutFile, object obj1, object obj2, string strDB1, string strDB2)
        {
            sqldmoTypeLib._Table Table1 = (sqldmoTypeLib._Table)obj1;
            sqldmoTypeLib._Table Table2 = (sqldmoTypeLib._Table)obj2;

            // Same name-plus-suffix scheme as the other diffs; GetTableScript writes the scripts
            // into exactly these files, which the diff engine then reads.
            string strFileName1 = Table1.Name + "_1";
            string strFileName2 = Table2.Name + "_2";

            string strDestFile1 = strLocalTempWorkingFolder + strFileName1;
            string strDestFile2 = strLocalTempWorkingFolder + strFileName2;

            // By its parameter names, the call asks for no drop statements and includes triggers.
            string strSQL1 = GetTableScript(strFileName1, false, true, Table1);
            string strSQL2 = GetTableScript(strFileName2, false, true, Table2);
            if (strSQL1 != null && strSQL1.Length > 0)
            {
                if (ProjectDiffDlg.IsTwoSQLScriptStringSame(strSQL1, strSQL2))
                {
                    // Rows is the row count reported by DMO; matching scripts with different
                    // counts are reported but still return false, so no diff viewer opens.
                    if (Table1.Rows != Table2.Rows)
                    {
                        MessageBox.Show(this, "The two Tables have the same structure but " + Table1.Name + " in " + strDB1 + " has " + Table1.Rows.ToString() + " records and " + Table2.Name + " in " + strDB2 + " has " + Table2.Rows.ToString() + " records.", "Information", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show(this, "The two Tables are the same!", "Information", MessageBoxButtons.OK);
                    }
                    return false;
                }


                // "&nbsp;" is used because the labels go into the HTML diff output.
                string strLabel1 = "Table1: " + Table1.Name + " (on " + strDB1 + "&nbsp;&nbsp;" + Table1.Rows.ToString() + " Records)";
                string strLabel2 = "Table2: " + Table2.Name + " (on " + strDB2 + "&nbsp;&nbsp;" + Table2.Rows.ToString() + " Records)"; ;

                // The diff reads the files that GetTableScript just wrote under strDestFile1 and
                // strDestFile2.
                GenerateDiffFileByUtilityDiff(strDestFile1, strLabel1, strDestFile2, strLabel2, strOutFile);
            }

            return true;
        }//end of GenerateTableDifference

        /// <summary>
        /// An empty strFileName becomes "tempfile.txt". The script goes to a file in the temp
        /// folder and is read back as UTF-7, the same encoding the Create*FileFromDatabase methods
        /// write. The two flags choose one of four script option values. Failures never throw; the
        /// exception text is returned in place of the script.
        /// </summary>
        public static string GetTableScript(string strFileName, bool bUseDrop, bool bDisplayTrigger, sqldmoTypeLib._Table aTable)
        {
            string strSQL = "";
            int nScriptType = 0;
            // Example: a call with an empty file name writes its script to tempfile.txt in the
            // temp folder.
            if (strFileName.Length == 0)
            {
                strFileName = "tempfile.txt";
            }

            try
            {
                if (Directory.Exists(strLocalTempWorkingFolder) == false)
                {
                    Directory.CreateDirectory(strLocalTempWorkingFolder);
                }
                string strTempFile = strLocalTempWorkingFolder + strFileName;
                if (File.Exists(strTempFile))
                {
                    File.SetAttributes(strTempFile, FileAttributes.Normal);
                    File.Delete(strTempFile);
                }

                // The four values are passed to DMO as script options; which one is used depends
                // only on the two booleans. GenerateTableDifference passes false and true, which
                // selects the value in the inner true branch of the else block.
                if (bUseDrop == true)
                {
                    if (bDisplayTrigger == true)
                    {
                        nScriptType = 532750365;
                    }
                    else
                    {
                        nScriptType = 532750349;
                    }
                }
                else
                {
                    if (bDisplayTrigger == true)
                    {
                        nScriptType = 532750364;
                    }
                    else
                    {
                        nScriptType = 532750348;
                    }
                }

                // A fixed second option value is passed on every call, whatever the two flags are.
                int nScript2Type = 2097156;

                // DMO writes the script directly to strTempFile; the caller-chosen name keeps the
                // two sides' scripts in separate files.
                aTable.Script((sqldmoTypeLib.SQLDMO_SCRIPT_TYPE)nScriptType, strTempFile, "", (sqldmoTypeLib.SQLDMO_SCRIPT2_TYPE)nScript2Type);

                // The reader is closed before returning, so the diff engine can open the same file
                // afterwards.
                StreamReader sr = new StreamReader(strTempFile, System.Text.Encoding.UTF7);
                strSQL = sr.ReadToEnd();
                sr.Close();
            }
            catch (System.Exception e)
            {
                // Returning the message instead of throwing means callers receive text in every
                // case.
                strSQL = "Exception in retrive script for the table. " + e.Message;
            }
            return strSQL;
        }

        /// <summary>
        /// Four passes fill one project window, each on the thread pool with its progress window as
        /// state. ShowDialog returns only when that progress window closes, so each pass starts
        /// after the previous one.
        /// </summary>
        private void GetTwoProjectsDiff()
        {
            // Same label rule as btnCompare_Click: when the server names are equal, ignoring case,
            // the database names label the two sides.
            string strSQLServer1 = comboBoxServer1.Text;
            string strSQLServer2 = comboBoxServer2.Text;

            string strDB1 = comboBoxDatabaseName1.Text;
            string strDB2 = comboBoxDatabaseName2.Text;
            string strDST1 = strSQLServer1;
            string strDST2 = strSQLServer2;

            if(strSQLServer1.ToLower().Equals(strSQLServer2.ToLower()) == true)
            {
                strDST1 = strDB1;
                strDST2 = strDB2;
            }

            Cursor.Current = Cursors.WaitCursor;
            ProjectDiffDlg projDiffWindow = new ProjectDiffDlg(this, strDST1, strDST2, true);

            // Cleared once before the first pass, so all four passes add to one list.
            projDiffWindow.ClearListViewContent();

            ProgressWindow progressWin = new ProgressWindow();
            progressWin.Text = "Compare Stored Procedures...";
            // ShowDialog blocks this method while its modal loop keeps the progress window
            // painting; the worker receives that window as its state object.
            ThreadPool.QueueUserWorkItem(new WaitCallback(projDiffWindow.LoadTwoStoredProcedureProjsDiff), progressWin);
            progressWin.ShowDialog();

            progressWin = new ProgressWindow();
            progressWin.Text = "Compare Tables...";
            ThreadPool.QueueUserWorkItem(new WaitCallback(projDiffWindow.LoadTwoTableProjsDiff), progressWin);
            progressWin.ShowDialog();

            progressWin = new ProgressWindow();
            progressWin.Text = "Compare User Defined Functions...";
            ThreadPool.QueueUserWorkItem(new WaitCallback(projDiffWindow.LoadTwoUserDefinedFuncProjsDiff), progressWin);
            progressWin.ShowDialog();

            progressWin = new ProgressWindow();
            progressWin.Text = "Compare Views...";
            ThreadPool.QueueUserWorkItem(new WaitCallback(projDiffWindow.LoadTwoViewProjsDiff), progressWin);
            progressWin.ShowDialog();

            // The status bar and project type are set after the last pass and before the window
            // opens modally.
            projDiffWindow.DisplayStringOnStatusBar();
            Cursor.Current = Cursors.Default;
            projDiffWindow.m_nProjectType = (int)ProjectType.SQL_ALL;
            projDiffWindow.ShowDialog();
        }//end of GetTwoProjectsDiff

        /// <summary>
        /// Single-pass form of GetTwoProjectsDiff for the views folder, with the project type set
        /// to views.
        /// </summary>
        private void GetTwoViewProjsDiff()
        {
            string strSQLServer1 = comboBoxServer1.Text;
            string strSQLServer2 = comboBoxServer2.Text;
            string strDB1 = comboBoxDatabaseName1.Text;
            string strDB2 = comboBoxDatabaseName2.Text;

            string strDST1 = strSQLServer1;
            string strDST2 = strSQLServer2;

            if(strSQLServer1.ToLower().Equals(strSQLServer2.ToLower()) == true)
            {
                strDST1 = strDB1;
                strDST2 = strDB2;
            }

            Cursor.Current = Cursors.WaitCursor;
            // false as the last argument, as for every folder type except tables.
            ProjectDiffDlg projDiffWindow = new ProjectDiffDlg(this, strDST1, strDST2, false);

            projDiffWindow.ClearListViewContent();

            ProgressWindow progressWin = new ProgressWindow();
            progressWin.Text = "Compare Views...";
            ThreadPool.QueueUserWorkItem(new WaitCallback(projDiffWindow.LoadTwoViewProjsDiff), progressWin);
            progressWin.ShowDialog();

            projDiffWindow.DisplayStringOnStatusBar();
            projDiffWindow.m_nProjectType = (int)ProjectType.SQL_VIEWS;
            Cursor.Current = Cursors.Default;
            projDiffWindow.ShowDialog();

        }//end of GetTwoViewProjsDiff

        /// <summary>
        /// The last constructor argument is true only for a single table (type 12), matching the
        /// folder-level calls where table comparisons pass true.
        /// </summary>
        private void GetTwoObjDiffInProjDiffWindow(int nNodeType, object compareObj1, object compareObj2)
        {
            string strSQLServer1 = comboBoxServer1.Text;
            string strSQLServer2 = comboBoxServer2.Text;
            string strDB1 = comboBoxDatabaseName1.Text;
            string strDB2 = comboBoxDatabaseName2.Text;

            string strDST1 = strSQLServer1;
            string strDST2 = strSQLServer2;

            if (strSQLServer1.ToLower().Equals(strSQLServer2.ToLower()) == true)
            {
                strDST1 = strDB1;
                strDST2 = strDB2;
            }
           
            bool bIsDisplayTable = false;
            if(nNodeType == (int)NodeType.NODE_DATABASE_TABLE)
            {
                bIsDisplayTable = true;
            }

            Cursor.Current = Cursors.WaitCursor;
            ProjectDiffDlg projDiffWindow = new ProjectDiffDlg(this, strDST1, strDST2, bIsDisplayTable);

            projDiffWindow.ClearListViewContent();
            // Runs on this thread with no progress window, since only the two selected objects are
            // loaded.
            projDiffWindow.LoadTwoObjectsInProjDiffWin(nNodeType, compareObj1, compareObj2);
            projDiffWindow.DisplayStringOnStatusBar();

            Cursor.Current = Cursors.Default;
            projDiffWindow.ShowDialog();
        }//end of GetTwoObjDiffInProjDiffWindow

        /// <summary>
        /// Single-pass form of GetTwoProjectsDiff for user defined functions, with the matching
        /// project type.
        /// </summary>
        private void GetTwoUserDefinedFuncsProjDiff()
        {
            string strSQLServer1 = comboBoxServer1.Text;
            string strSQLServer2 = comboBoxServer2.Text;
            string strDB1 = comboBoxDatabaseName1.Text;
            string strDB2 = comboBoxDatabaseName2.Text;

            string strDST1 = strSQLServer1;
            string strDST2 = strSQLServer2;

            if (strSQLServer1.ToLower().Equals(strSQLServer2.ToLower()) == true)
            {
                strDST1 = strDB1;
                strDST2 = strDB2;
            }

            Cursor.Current = Cursors.WaitCursor;
            ProjectDiffDlg projDiffWindow = new ProjectDiffDlg(this, strDST1, strDST2, false);

            projDiffWindow.ClearListViewContent();

            ProgressWindow progressWin = new ProgressWindow();
            progressWin.Text = "Compare User Defined Functions...";
            ThreadPool.QueueUserWorkItem(new WaitCallback(projDiffWindow.LoadTwoUserDefinedFuncProjsDiff), progressWin);
            progressWin.ShowDialog();

            projDiffWindow.DisplayStringOnStatusBar();
            projDiffWindow.m_nProjectType = (int)ProjectType.SQL_UDFS;
            Cursor.Current = Cursors.Default;
            projDiffWindow.ShowDialog();
        }//end of GetTwoUserDefinedFuncsProjDiff

        /// <summary>
        /// Single-pass form for the tables folder; the last constructor argument is true, as for a
        /// single table.
        /// </summary>
        private void GetTwoTableProjsDiff()
        {
            string strSQLServer1 = comboBoxServer1.Text;
            string strSQLServer2 = comboBoxServer2.Text;

            string strDB1 = comboBoxDatabaseName1.Text;
            string strDB2 = comboBoxDatabaseName2.Text;

            string strDST1 = strSQLServer1;
            string strDST2 = strSQLServer2;

            if(strSQLServer1.ToLower().Equals(strSQLServer2.ToLower()) == true)
            {
                strDST1 = strDB1;
                strDST2 = strDB2;
            }

            Cursor.Current = Cursors.WaitCursor;
            ProjectDiffDlg projDiffWindow = new ProjectDiffDlg(this, strDST1, strDST2, true);

            projDiffWindow.ClearListViewContent();

            ProgressWindow progressWin = new ProgressWindow();
            progressWin.Text = "Compare Tables...";
            ThreadPool.QueueUserWorkItem(new WaitCallback(projDiffWindow.LoadTwoTableProjsDiff), progressWin);
            progressWin.ShowDialog();

            projDiffWindow.DisplayStringOnStatusBar();
            projDiffWindow.m_nProjectType = (int)ProjectType.SQL_TABLES;
            Cursor.Current = Cursors.Default;
            projDiffWindow.ShowDialog();
        }//end of GetTwoTableProjsDiff

        /// <summary>
        /// Single-pass form for the stored procedures folder, with the matching project type.
        /// </summary>
        private void GetTwoStoredProcedureProjsDiff()
        {
            string strSQLServer1 = comboBoxServer1.Text;
            string strSQLServer2 = comboBoxServer2.Text;

            string strDB1 = comboBoxDatabaseName1.Text;
            string strDB2 = comboBoxDatabaseName2.Text;

            string strDST1 = strSQLServer1;
            string strDST2 = strSQLServer2;

            if (strSQLServer1.ToLower().Equals(strSQLServer2.ToLower()) == true)
            {
                strDST1 = strDB1;
                strDST2 = strDB2;
            }

            Cursor.Current = Cursors.WaitCursor;
            ProjectDiffDlg projDiffWindow = new ProjectDiffDlg(this, strDST1, strDST2, false);

            projDiffWindow.ClearListViewContent();

            ProgressWindow progressWin = new ProgressWindow();
            progressWin.Text = "Compare Stored Procedures...";
            ThreadPool.QueueUserWorkItem(new WaitCallback(projDiffWindow.LoadTwoStoredProcedureProjsDiff), progressWin);
            progressWin.ShowDialog();

            projDiffWindow.DisplayStringOnStatusBar();
            projDiffWindow.m_nProjectType = (int)ProjectType.SQL_STORED_PROCS;
            Cursor.Current = Cursors.Default;
            projDiffWindow.ShowDialog();
        }//end of GetTwoStoredProcedureProjsDiff

        /// <summary>
        /// Writes the trimmed view text as UTF-7 with no sharing, replacing any earlier file. Null
        /// text gives an empty file. The value returned is the untrimmed text.
        /// </summary>
        private string CreateViewFileFromDatabase(string strFileName, sqldmoTypeLib._View aView)
        {
            // Example: file name Active_1 gives the temp folder path followed by Active_1; the
            // folder path already ends with a backslash, so no separator is added.
            string strTempFile = strLocalTempWorkingFolder + strFileName;
            if (Directory.Exists(strLocalTempWorkingFolder) == false)
            {
                Directory.CreateDirectory(strLocalTempWorkingFolder);
            }
            if (File.Exists(strTempFile))
            {
                File.SetAttributes(strTempFile, FileAttributes.Normal);
                File.Delete(strTempFile);
            }

            // FileShare.None keeps other handles off the file until the stream is closed a few
            // lines below.
            FileStream outStrm = new FileStream(strTempFile,
                FileMode.Create, FileAccess.ReadWrite,
                FileShare.None);
            StreamWriter strWriter = new StreamWriter(outStrm, System.Text.Encoding.UTF7);

            string strContent = "";
            if (aView.Text != null)
            {
                strContent = aView.Text.Trim();
            }
            strWriter.Write(strContent);
            strWriter.Close();
            outStrm.Close();

            return aView.Text;
        }//end of CreateViewFileFromDatabase



        /// <summary>
        /// Same rules as CreateViewFileFromDatabase: trimmed, UTF-7, replaces the old file,
        /// untrimmed text returned.
        /// </summary>
        private string CreateUserDefinedFunctionFileFromDatabase(string strFileName, sqldmoTypeLib._UserDefinedFunction aUDF)
        {
            // Same write rules as for views; GenerateUserDefinedFunctionDifference calls it once
            // per side with the _1 and _2 names.
            string strTempFile = strLocalTempWorkingFolder + strFileName;
            if (Directory.Exists(strLocalTempWorkingFolder) == false)
            {
                Directory.CreateDirectory(strLocalTempWorkingFolder);
            }
            if (File.Exists(strTempFile))
            {
                File.SetAttributes(strTempFile, FileAttributes.Normal);
                File.Delete(strTempFile);
            }

            FileStream outStrm = new FileStream(strTempFile,
                FileMode.Create, FileAccess.ReadWrite,
                FileShare.None);
            StreamWriter strWriter = new StreamWriter(outStrm, System.Text.Encoding.UTF7);

            string strContent = "";
            if (aUDF.Text != null)
            {
                strContent = aUDF.Text.Trim();
            }
            strWriter.Write(strContent);
            strWriter.Close();
            outStrm.Close();

            return aUDF.Text;
        }//end of CreateUserDefinedFunctionFileFromDatabase

        /// <summary>
        /// Same rules as CreateViewFileFromDatabase: trimmed, UTF-7, replaces the old file,
        /// untrimmed text returned.
        /// </summary>
        private string CreateStoredProcedureFileFromDatabase(string strFileName, sqldmoTypeLib._StoredProcedure aSP)
        {
            // Called by GenerateStoredProcedureDifference once per side, with the _1 and _2 file
            // names.
            string strTempFile = strLocalTempWorkingFolder + strFileName;
            if (Directory.Exists(strLocalTempWorkingFolder) == false)
            {
                Directory.CreateDirectory(strLocalTempWorkingFolder);
            }
            if (File.Exists(strTempFile))
            {
                File.SetAttributes(strTempFile, FileAttributes.Normal);
                File.Delete(strTempFile);
            }

            FileStream outStrm = new FileStream(strTempFile,
                FileMode.Create, FileAccess.ReadWrite,
                FileShare.None);
            StreamWriter strWriter = new StreamWriter(outStrm, System.Text.Encoding.UTF7);

            string strContent = "";
            if (aSP.Text != null)
            {
                strContent = aSP.Text.Trim();
            }
            strWriter.Write(strContent);
            strWriter.Close();
            outStrm.Close();

            return aSP.Text;
        }//end of CreateStoredProcedureFileFromDatabase

        /// <summary>
        /// The folder texts shown in the tree; they match the folder labels returned by
        /// GetNodeTypeString.
        /// </summary>
        public string GetTablesProjectFolderName()
        {
            return "Tables";
        }

        public string GetViewsProjectFolderName()
        {
            return "Views";
        }

        public string GetStoredProcedureProjectFolderName()
        {
            return "Stored Procedures";
        }

        public string GetUserDefinedFunctionProjectFolderName()
        {
            return "User Defined Functions";
        }

        public string GetUserDefinedDataTypeProjectFolderName()
        {
            return "User Defined Data Types";
        }


        #region Initialized ImageList
        /// <summary>
        /// The order of Add calls sets the image indexes used in LoadSQLDatabase, the ItemIcon
        /// values. Counting from 0:
        /// server, databases, database (2), diagram ×2, table (5, 6), view (7, 8), stored procedure
        /// (9, 10), role ×2, rule ×2, default ×2, user defined data type (17, 18), user defined
        /// function (19, 20). Inserting or removing an image shifts every later index. Each
        /// resource name must match an embedded resource exactly; a missing one makes the
        /// constructor throw.
        /// </summary>
        public void InitializeCustomizedControls()
        {
            System.Reflection.Assembly thisExe;
            // The icons are resources embedded in this assembly, named with the SQLDBCompare
            // prefix, so the names below must keep that prefix.
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream file;

            file = thisExe.GetManifestResourceStream("SQLDBCompare.server.ico");
            // Bitmap.FromStream decodes each icon, and the ImageList scales images to the 16×16
            // ImageSize set in InitializeComponent.
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.databases.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.database.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.diagram.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.diagram.ico");
            // The second diagram image occupies index 4, so table images start at 5.
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.table.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.table.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.view.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.view.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.storedproc.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.storedproc.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.role.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.role.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.rule.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.rule.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.default.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.default.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.userdefdata.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.userdefdata.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.userdeffunc.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));

            file = thisExe.GetManifestResourceStream("SQLDBCompare.userdeffunc.ico");
            imageList1.Images.Add(Bitmap.FromStream(file));
        }//end of InitializeCustomizedControls
        #endregion


        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            about abt = new about();
           abt.ShowDialog(this);
        }

        /// <summary>
        /// A Registered value above 0 means the product is registered; a missing value or key
        /// counts as 0.
        /// </summary>
        private void menuItemRegisterProduct_Click(object sender, System.EventArgs e)
        {
            RegistryKey keyCU = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ElteBex\\SQLDBCompare", true);
            int nValue = 0;
            try
            {
                // Registered must be stored as a 32-bit number for the cast; any other stored type
                // is treated as 0, the same as a missing value.
                nValue = (int)keyCU.GetValue("Registered");
            }
            catch (System.Exception)
            {
                nValue = 0;
            }
            if (nValue > 0)
            {
                MessageBox.Show(this, "The product has already been registered. Thank You!", "Information", MessageBoxButtons.OK);
                return;
            }

            // An unregistered copy opens the register dialog with the product code.
            Register register = new Register(strProductCode);
            register.ShowDialog();
        }

        private void menuItemHelpContent_Click(object sender, System.EventArgs e)
        {
            // Example: a startup path of C:\App opens C:\App\SQLDBCompare.chm.
            string strHelpFile = m_strExePath + "\\SQLDBCompare.chm";
            Help.ShowHelp(this, strHelpFile);
        }

        /// <summary>
        /// Status 0 means a valid key is already stored. The validator results 0, 1 and 2 are
        /// accepted. When the validator returns a key that differs from the one typed, the returned
        /// key is stored instead. Afterwards the license is read again and the title updated, which
        /// may show the license dialog again.
        /// </summary>
        private void menuItemLicense_Click(object sender, System.EventArgs e)
        {
            if (m_nVersionStatus == 0)
            {
                MessageBox.Show(this, "The SQLDBCompare on this computer is already licensed!", "Good News", MessageBoxButtons.OK);
                return;
            }

            AddLicenseDlg addLicenseDlg = new AddLicenseDlg();
            if (addLicenseDlg.ShowDialog() == DialogResult.OK) 
            {
                string strLicenseString = addLicenseDlg.GetLicenseString();
                string strValidLicenseString = "";
                string strInfo = "";
                // strValidLicenseString receives the key the validator returns; it is compared
                // with the typed key below to decide which one is stored.
                int nRet = LicenseKey.IsValidLicensedKey(m_nProductNumber, strLicenseString, ref strValidLicenseString, ref strInfo);
                if (nRet == 0
                    || nRet == 1
                    || nRet == 2)
                {
                    // CreateSubKey opens the product key or creates it on first use, so a license
                    // can be entered before the key exists.
                    RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                    if (key != null)
                    {
                        try
                        {
                            RegistryKey key2 = key.CreateSubKey("ElteBex\\SQLDBCompare");
                            if (key2 != null)
                            {
                                if (strLicenseString.Equals(strValidLicenseString) == true)
                                {
                                    key2.SetValue("LicenseKey", strLicenseString);
                                }
                                else
                                {
                                    key2.SetValue("LicenseKey", strValidLicenseString);
                                }

                                // Re-reading updates m_nVersionStatus, so the next compare uses
                                // the new status right away.
                                GetLicenseInfo();
                                DisplayLincenseInfo();
                            }
                        }
                        catch (System.Exception ee)
                        {
                            // Registry errors are reported with the system message; the license
                            // status then stays as it was.
                            string strReason = "Reason " + ee.Message;
                            MessageBox.Show(this, "Load License string failed! " + strReason, "Failed", MessageBoxButtons.OK);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "The License string you entered is invalid!", "Invalid License String", MessageBoxButtons.OK);
                }
            }
        }

        private void menuItemExit_Click(object sender, System.EventArgs e)
        {
            SaveMRUs();
            this.Dispose();
        }

        /// <summary>
        /// Reads the stored key and sets m_nVersionStatus and m_strLicenseInfoMsg, which
        /// DisplayLincenseInfo, DisplayRegisterWindow and btnCompare_Click all read. If the
        /// registry key is missing, the status keeps its starting value of 3, which blocks
        /// comparing. Status 0 and 1 both count as a full version. For status 2 with a different
        /// key returned, the returned key is saved and checked again. The return is false only when
        /// the user answers Yes in the license dialog.
        /// </summary>
        private bool GetLicenseInfo()
        {
            // Opened writable, because a status-2 key may be replaced below.
            RegistryKey objKeyCU = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ElteBex\\SQLDBCompare", true);
            if (objKeyCU != null)
            {
                m_bIsFullVersion = false;
                // A missing LicenseKey value gives null, which is passed to the validator as it
                // is.
                string strLicenseKey = (string)objKeyCU.GetValue("LicenseKey");
                string strNewLicenseKey = "";
                // m_strLicenseInfoMsg is filled by reference, so it holds the validator's text for
                // the resulting status.
                m_nVersionStatus = LicenseKey.IsValidLicensedKey(m_nProductNumber, strLicenseKey, ref strNewLicenseKey, ref m_strLicenseInfoMsg);
                if (m_nVersionStatus == 1 ||
                    m_nVersionStatus == 0)
                {
                    m_bIsFullVersion = true;
                }
                else if (m_nVersionStatus == 2 && strLicenseKey.Equals(strNewLicenseKey) == false)
                {
                    try
                    {
                        string strInfo = "";
                        objKeyCU.SetValue("LicenseKey", strNewLicenseKey);
                        // The second check replaces the status; the key it returns goes into
                        // strInfo, which is not stored.
                        m_nVersionStatus = LicenseKey.IsValidLicensedKey(m_nProductNumber, strNewLicenseKey, ref strInfo, ref m_strLicenseInfoMsg);
                        m_bIsFullVersion = true;
                    }
                    catch (System.Exception)
                    {
                        m_bIsFullVersion = false;
                    }
                }
            }//end of if(objKeyCU != null)
            // Trial and blocked statuses show the dialog at start-up; statuses 0 and 2 skip it.
            if (m_nVersionStatus == 1 ||
                m_nVersionStatus == 3 ||
                m_nVersionStatus == 5 ||
                m_nVersionStatus == 4
                )
            {
                LicenseInfoDlg licenseInfoDlg = new LicenseInfoDlg(m_nVersionStatus, m_strLicenseInfoMsg);
                DialogResult dlgResult = licenseInfoDlg.ShowDialog();
                if (dlgResult == DialogResult.Yes) 
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With status 1, m_strLicenseInfoMsg must parse as an integer, or Convert.ToInt32 throws.
        /// Exactly 1 gives "Trial (1 Day Left)"; 5 gives "Trial (5 Days Left)".
        /// </summary>
        private void DisplayLincenseInfo()
        {
            if(m_nVersionStatus == 0)
            {
                this.Text = "SQLDBCompare";
            }
            else if(m_nVersionStatus == 1)
            {
                if(Convert.ToInt32(m_strLicenseInfoMsg) == 1)
                {
                    this.Text = "SQLDBCompare - Trial (" + m_strLicenseInfoMsg + " Day Left)";
                }
                else
                {
                    this.Text = "SQLDBCompare - Trial (" + m_strLicenseInfoMsg + " Days Left)";
                }
            }
            else
            {
                this.Text = "SQLDBCompare - Not Licensed";
            }
        }

        /// <summary>
        /// Only a licensed (status 0), unregistered copy goes on. The register dialog appears when
        /// UsedTimes is a multiple of 10 (0, 10, 20…), so a first run with no counter shows it.
        /// This method counts only for status 0 and btnCompare_Click only for status 1, so the
        /// shared UsedTimes value is never advanced by both for the same status.
        /// </summary>
        private void DisplayRegisterWindow()
        {
            if (m_nVersionStatus != 0)
            {
                menuItemRegisterProduct.Enabled = false;
                return;
            }

            RegistryKey keyCU = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ElteBex\\SQLDBCompare", true);
            int nValue = 0;
            try
            {
                // Same read as in menuItemRegisterProduct_Click: a missing or non-numeric value
                // counts as 0.
                nValue = (int)keyCU.GetValue("Registered");
            }
            catch (System.Exception)
            {
                nValue = 0;
            }
            if (nValue > 0)
            {
                menuItemRegisterProduct.Enabled = false;
                return;
            }

            int nTemp = 0;
            try
            {
                // The start-up counter shares the UsedTimes value with btnCompare_Click; a missing
                // value starts at 0.
                nTemp = (int)keyCU.GetValue("UsedTimes");
            }
            catch (System.Exception)
            {
                nTemp = 0;
            }
            // Example: a stored 9 shows nothing and becomes 10; the next start reads 10, shows the
            // dialog and stores 11.
            if (nTemp % 10 == 0)
            {
                Register register = new Register(strProductCode);
                register.ShowDialog();
            }
            nTemp++;
            keyCU.SetValue("UsedTimes", nTemp);
        }

        /// <summary>
        /// Side 2 listens to both SelectedValueChanged and SelectedIndexChanged; either one marks
        /// the database list stale.
        /// </summary>
        private void comboBoxServer2_SelectedValueChanged(object sender, EventArgs e)
        {
            m_bServer2Changed = true;
        }

        /// <summary>
        /// Server and database texts are saved first, because LoadAvailableServerList clears both
        /// combos. Both reload flags are forced on. The database lists are reloaded only when
        /// credentials are usable, the same rule that enables the combos. Re-selecting a database
        /// fires SelectedIndexChanged, which reconnects and rebuilds that tree.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string strServer1 = comboBoxServer1.Text;
            string strDB1 = comboBoxDatabaseName1.Text;
            string strServer2 = comboBoxServer2.Text;
            string strDB2 = comboBoxDatabaseName2.Text;

            Cursor.Current = Cursors.WaitCursor;
            // The scan clears both combos and re-adds names, so the texts read above are the only
            // copy of the user's choice.
            LoadAvailableServerList(true);
            
            // Setting Text first keeps a typed server name that the scan did not find.
            comboBoxServer1.Text = strServer1;
            comboBoxServer2.Text = strServer2;

            // Matching ignores case: a typed "srv1" selects a scanned "SRV1".
            for (int i = 0; i < comboBoxServer1.Items.Count; i++ )
            {
                if(comboBoxServer1.Items[i].ToString().ToLower().Equals(strServer1.ToLower()))
                {
                    comboBoxServer1.SelectedIndex = i;
                    break;
                }
            }

            for (int i = 0; i < comboBoxServer2.Items.Count; i++)
            {
                if (comboBoxServer2.Items[i].ToString().ToLower().Equals(strServer2.ToLower()))
                {
                    comboBoxServer2.SelectedIndex = i;
                    break;
                }
            }

            m_bServer1Changed = true;
            m_bServer2Changed = true;

            // Same rule that enables the database combo: Windows authentication, or a non-empty
            // username.
            if (checkBoxUseWindowAuthentication1.Checked || textBoxUsername1.Text.Length > 0)
            {
                LoadDatabaseNameComboBox1(true);

                if (strDB1.Length > 0)
                {
                    // Selecting an index other than the current one fires SelectedIndexChanged,
                    // which reconnects and rebuilds tree 1 with the side-1 selection cleared.
                    for (int i = 0; i < comboBoxDatabaseName1.Items.Count; i++)
                    {
                        if (comboBoxDatabaseName1.Items[i].ToString().ToLower().Equals(strDB1.ToLower()))
                        {
                            comboBoxDatabaseName1.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            if (checkBoxUseWindowAuthentication2.Checked || textBoxUsername2.Text.Length > 0)
            {
                LoadDatabaseNameComboBox2(true);
                if (strDB2.Length > 0)
                {
                    // Side-2 re-selection, matching the saved database name without regard to
                    // case.
                    for (int i = 0; i < comboBoxDatabaseName2.Items.Count; i++)
                    {
                        if (comboBoxDatabaseName2.Items[i].ToString().ToLower().Equals(strDB2.ToLower()))
                        {
                            comboBoxDatabaseName2.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            Cursor.Current = Cursors.Default;
        }

        private void textBoxUsername1_TextChanged(object sender, EventArgs e)
        {
            // This also runs when ActivateConfig writes a saved username, which is how a loaded
            // configuration enables the combo.
            if (textBoxUsername1.Text.Length > 0)
            {
                comboBoxDatabaseName1.Enabled = true;
            }
            else
            {
                comboBoxDatabaseName1.Enabled = false;
            }
        }//end of textBoxUsername1_TextChanged

        private void textBoxUsername2_TextChanged(object sender, EventArgs e)
        {
            if (textBoxUsername2.Text.Length > 0)
            {
                comboBoxDatabaseName2.Enabled = true;
            }
            else
            {
                comboBoxDatabaseName2.Enabled = false;
            }
        }//end of textBoxUsername2_TextChanged

        /// <summary>
        /// Rebuilds both trees from the databases chosen earlier, then finds the previous selection
        /// again, so the comparison uses freshly read DMO objects. Setting SelectedNode fires
        /// AfterSelect, which reloads m_compareObj1/2 and the names from the new nodes. Side 1's
        /// type is used for both sides; btnCompare has already made them equal. The result is true
        /// only when both sides are found. Type 20 and unknown types give false.
        /// </summary>
        public bool ValidComparingObjectByRefresh(object sender, EventArgs e)
        {
            bool bRet1 = false;
            bool bRet2 = false;

            string strServer1 = comboBoxServer1.Text;
            string strServer2 = comboBoxServer2.Text;
            int nNodeType1 = m_nObject1NodeType;
            string strDB1 = comboBoxDatabaseName1.Text;
            string strDB2 = comboBoxDatabaseName2.Text;
            string strDST1 = strServer1;
            string strDST2 = strServer2;
            // Same label rule as btnCompare_Click, used here only in the warning messages.
            if (strServer1.ToLower().Equals(strServer2.ToLower()))
            {
                strDST1 = strDB1;
                strDST2 = strDB2;
            }
            // Rebuilding replaces every node, so the selection is set again below by folder
            // position or by name.
            this.LoadSQLDatabase(treeViewDatabase1, m_SQLDatabase1);
            this.LoadSQLDatabase(treeViewDatabase2, m_SQLDatabase2);

            // Whole-database and folder selections always succeed; they map to the root or to the
            // fixed folder positions built by LoadSQLDatabase.
            if (nNodeType1 == (int)NodeType.NODE_DATABASE_PROJ)
            {
                // Setting SelectedNode fires AfterSelect, which rewrites the type, name and
                // embedded object for that side from the new node.
                treeViewDatabase1.SelectedNode = treeViewDatabase1.Nodes[0];
                treeViewDatabase2.SelectedNode = treeViewDatabase2.Nodes[0];
                bRet1 = true;
                bRet2 = true;
            }
            if (nNodeType1 == (int)NodeType.NODE_DATABASE_STORED_PROCS)
            {
                treeViewDatabase1.SelectedNode = treeViewDatabase1.Nodes[0].Nodes[0];
                treeViewDatabase2.SelectedNode = treeViewDatabase2.Nodes[0].Nodes[0];
                bRet1 = true;
                bRet2 = true;
            }
            if (nNodeType1 == (int)NodeType.NODE_DATABASE_TABLES)
            {
                treeViewDatabase1.SelectedNode = treeViewDatabase1.Nodes[0].Nodes[1];
                treeViewDatabase2.SelectedNode = treeViewDatabase2.Nodes[0].Nodes[1];
                bRet1 = true;
                bRet2 = true;
            }
            if (nNodeType1 == (int)NodeType.NODE_DATABASE_USER_DEF_FUNCS)
            {
                treeViewDatabase1.SelectedNode = treeViewDatabase1.Nodes[0].Nodes[2];
                treeViewDatabase2.SelectedNode = treeViewDatabase2.Nodes[0].Nodes[2];
                bRet1 = true;
                bRet2 = true;
            }
            if (nNodeType1 == (int)NodeType.NODE_DATABASE_VIEWS)
            {
                treeViewDatabase1.SelectedNode = treeViewDatabase1.Nodes[0].Nodes[3];
                treeViewDatabase2.SelectedNode = treeViewDatabase2.Nodes[0].Nodes[3];
                bRet1 = true;
                bRet2 = true;
            }

            // Single objects are matched by name, ignoring case, inside their folder. A side that
            // is not found gets its own warning, and the method returns false.
            if (nNodeType1 == (int)NodeType.NODE_DATABASE_STORED_PROC)
            {
                // Folder 0 holds stored procedures, as LoadSQLDatabase builds it; the cast holds
                // since every node in the tree is a RayTreeNode.
                RayTreeNode myTreeNodes1 = (RayTreeNode)treeViewDatabase1.Nodes[0].Nodes[0];
                foreach (RayTreeNode node in myTreeNodes1.Nodes)
                {
                    // Example: a saved "uspLoad" matches a node "USPLOAD"; the first match ends
                    // the search.
                    if (node.Text.ToLower().Equals(m_strObject1Name.ToLower()) == true)
                    {
                        // AfterSelect then copies this node's text into m_strObject1Name; side 2
                        // is looked up with m_strObject2Name, which the side-1 handler does not
                        // change.
                        treeViewDatabase1.SelectedNode = node;
                        bRet1 = true;
                        break;
                    }
                }
                if (bRet1 == false)
                {
                    MessageBox.Show(this, "The Selected Stored Procedure " + m_strObject1Name + " in " + strDST1 + " has been deleted!", "Warning", MessageBoxButtons.OK);
                }

                RayTreeNode myTreeNodes2 = (RayTreeNode)treeViewDatabase2.Nodes[0].Nodes[0];
                foreach (RayTreeNode node in myTreeNodes2.Nodes)
                {
                    if (node.Text.ToLower().Equals(m_strObject2Name.ToLower()) == true)
                    {
                        treeViewDatabase2.SelectedNode = node;
                        bRet2 = true;
                        break;
                    }
                }
                if (bRet2 == false)
                {
                    MessageBox.Show(this, "The Selected Stored Procedure " + m_strObject2Name + " in " + strDST2 + " has been deleted!", "Warning", MessageBoxButtons.OK);
                }
            }

            if (nNodeType1 == (int)NodeType.NODE_DATABASE_TABLE)
            {
                // Folder 1 holds tables, matching the order in LoadSQLDatabase.
                RayTreeNode myTreeNodes1 = (RayTreeNode)treeViewDatabase1.Nodes[0].Nodes[1];
                foreach (RayTreeNode node in myTreeNodes1.Nodes)
                {
                    if (node.Text.ToLower().Equals(m_strObject1Name.ToLower()) == true)
                    {
                        treeViewDatabase1.SelectedNode = node;
                        bRet1 = true;
                        break;
                    }
                }
                if (bRet1 == false)
                {
                    MessageBox.Show(this, "The Selected Table " + m_strObject1Name + " in " + strDST1 + " has been deleted!", "Warning", MessageBoxButtons.OK);
                }

                RayTreeNode myTreeNodes2 = (RayTreeNode)treeViewDatabase2.Nodes[0].Nodes[1];
                foreach (RayTreeNode node in myTreeNodes2.Nodes)
                {
                    if (node.Text.ToLower().Equals(m_strObject2Name.ToLower()) == true)
                    {
                        treeViewDatabase2.SelectedNode = node;
                        bRet2 = true;
                        break;
                    }
                }
                if (bRet2 == false)
                {
                    MessageBox.Show(this, "The Selected Table " + m_strObject2Name + " in " + strDST2 + " has been deleted!", "Warning", MessageBoxButtons.OK);
                }
            }

            if (nNodeType1 == (int)NodeType.NODE_DATABASE_USER_DEF_FUNC)
            {
                // Folder 2 holds user defined functions, matching the order in LoadSQLDatabase.
                RayTreeNode myTreeNodes1 = (RayTreeNode)treeViewDatabase1.Nodes[0].Nodes[2];
                foreach (RayTreeNode node in myTreeNodes1.Nodes)
                {
                    if (node.Text.ToLower().Equals(m_strObject1Name.ToLower()) == true)
                    {
                        treeViewDatabase1.SelectedNode = node;
                        bRet1 = true;
                        break;
                    }
                }
                if (bRet1 == false)
                {
                    MessageBox.Show(this, "The User Defined Fucntion " + m_strObject1Name + " in " + strDST1 + " has been deleted!", "Warning", MessageBoxButtons.OK);
                }

                RayTreeNode myTreeNodes2 = (RayTreeNode)treeViewDatabase2.Nodes[0].Nodes[2];
                foreach (RayTreeNode node in myTreeNodes2.Nodes)
                {
                    if (node.Text.ToLower().Equals(m_strObject2Name.ToLower()) == true)
                    {
                        treeViewDatabase2.SelectedNode = node;
                        bRet2 = true;
                        break;
                    }
                }
                if (bRet2 == false)
                {
                    MessageBox.Show(this, "The User Defined Function " + m_strObject2Name + " in " + strDST2 + " has been deleted!", "Warning", MessageBoxButtons.OK);
                }
            }

            if (nNodeType1 == (int)NodeType.NODE_DATABASE_VIEW)
            {
                // Folder 3 holds views, matching the order in LoadSQLDatabase.
                RayTreeNode myTreeNodes1 = (RayTreeNode)treeViewDatabase1.Nodes[0].Nodes[3];
                foreach (RayTreeNode node in myTreeNodes1.Nodes)
                {
                    if (node.Text.ToLower().Equals(m_strObject1Name.ToLower()) == true)
                    {
                        treeViewDatabase1.SelectedNode = node;
                        bRet1 = true;
                        break;
                    }
                }
                if (bRet1 == false)
                {
                    MessageBox.Show(this, "The Selected View " + m_strObject1Name + " in " + strDST1 + " has been deleted!", "Warning", MessageBoxButtons.OK);
                }

                RayTreeNode myTreeNodes2 = (RayTreeNode)treeViewDatabase2.Nodes[0].Nodes[3];
                foreach (RayTreeNode node in myTreeNodes2.Nodes)
                {
                    if (node.Text.ToLower().Equals(m_strObject2Name.ToLower()) == true)
                    {
                        treeViewDatabase2.SelectedNode = node;
                        bRet2 = true;
                        break;
                    }
                }
                if (bRet2 == false)
                {
                    MessageBox.Show(this, "The Selected View " + m_strObject2Name + " in " + strDST2 + " has been deleted!", "Warning", MessageBoxButtons.OK);
                }
            }

            // Both sides have been searched and warned about before this point, so one click
            // reports every missing object.
            if (bRet1 == false)
            {
                return false;
            }
            return bRet2;
        }//end of ValidComparingObjectByRefresh

        /// <summary>
        /// All fields are trimmed, the password included. With no database selected, a message is
        /// shown and strDatabase is left as SQLServerConfig sets it.
        /// </summary>
        public static SQLServerConfig GetSQLServer1Config()
        {
            SQLServerConfig sqlConfig = new SQLServerConfig();
            sqlConfig.strServerName = comboBoxServer1.Text.Trim();
            sqlConfig.bUseWindowsAuthenticate = CompareDatabaseOptionDlg.checkBoxUseWindowAuthentication1.Checked;
            sqlConfig.strUserName = CompareDatabaseOptionDlg.textBoxUsername1.Text.Trim();
            sqlConfig.strPassword = CompareDatabaseOptionDlg.textBoxPassword1.Text.Trim();
            
            try
            {
                // SelectedItem is null when nothing is selected, so ToString throws and the catch
                // shows the message.
                sqlConfig.strDatabase = comboBoxDatabaseName1.SelectedItem.ToString().Trim();
            }
            catch (Exception ex)
            {
                MessageBox.Show("No Database is selected in the first Database Combo Box! Reason="+ex.Message,"Error");
            }
            
            return sqlConfig;
        }//end of GetSQLServer1Config()

        /// <summary>
        /// Side-2 mirror of GetSQLServer1Config, trimming the same fields and reporting an
        /// unselected second database combo.
        /// </summary>
        public static SQLServerConfig GetSQLServer2Config()
        {
            SQLServerConfig sqlConfig = new SQLServerConfig();
            sqlConfig.strServerName = comboBoxServer2.Text.Trim();
            sqlConfig.bUseWindowsAuthenticate = CompareDatabaseOptionDlg.checkBoxUseWindowAuthentication2.Checked;
            sqlConfig.strUserName = CompareDatabaseOptionDlg.textBoxUsername2.Text.Trim();
            sqlConfig.strPassword = CompareDatabaseOptionDlg.textBoxPassword2.Text.Trim();

            try
            {
                sqlConfig.strDatabase = comboBoxDatabaseName2.SelectedItem.ToString().Trim();
            }
            catch (Exception ex)
            {
                MessageBox.Show("No Database is selected in the second Database Combo Box! Reason="+ex.Message,"Error");
            }
            
            return sqlConfig;
        }

        /// <summary>
        /// Connection pair last loaded or built: IsAppConfigured rebuilds it from the controls,
        /// while menuItemOpen_Click and menuItemMRUFile_Click replace it with a file's content
        /// before ActivateConfig applies it.
        /// </summary>
        public static SQLDBCmpCfg m_AppConfig = null;

        /// <summary>
        /// Query access and result sets of the two sides for a data compare of two queries.
        /// </summary>
        public static StaticData m_accessData1 = null;
        public static StaticData m_accessData2 = null;
        public static DataSet m_dataSet1 = null;
        public static DataSet m_dataSet2 = null;

        /// <summary>
        /// The rows of every table in the result set.
        /// </summary>
        public static int GetRecNumInDataSet(DataSet dataSet)
        {
            // Example: a result set with tables of 3 and 5 rows gives 8; a set with no tables
            // gives 0.
            int nRecNum = 0;
            foreach (DataTable table in dataSet.Tables)
            {
                nRecNum += table.Rows.Count;
            }
            return nRecNum;
        }

        /// <summary>
        /// Releases the result sets of the last data compare.
        /// </summary>
        public static void DisposeDataSets()
        {
            // Setting each field to null after Dispose makes a repeated call do nothing.
            if (m_dataSet1 != null)
            {
                m_dataSet1.Dispose();
                m_dataSet1 = null;
            }
            if (m_dataSet2 != null)
            {
                m_dataSet2.Dispose();
                m_dataSet2 = null;
            }
        }

        /// <summary>
        /// Relative to HKEY_CURRENT_USER. SaveMRUs creates the key if needed; LoadMRUs and
        /// RemoveMRUItem only open it.
        /// </summary>
        private String pathMRU = "Software\\ElteBex\\SQLDBCompare\\Recently Used Files";

        /// <summary>
        /// Loads a saved pair of connection settings. DTD processing is prohibited and no resolver
        /// is set, so the XML cannot pull in outside resources. Passwords are stored encrypted and
        /// decrypted here only for sides using SQL authentication.
        /// </summary>
        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = m_strExePath;
            openFileDialog1.Filter = "xml files (*.xml)|*.xml|All files(*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // OpenFile opens the chosen file read-only; the stream is closed on both the
                // success and the failure path.
                System.IO.Stream s = openFileDialog1.OpenFile();
                if (s != null)
                {
                   
                    try
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(SQLDBCmpCfg));
                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                        readerSettings.XmlResolver = null;
                        // Deserialization throws on a file of another shape, and the catch reports
                        // it as not a configuration file.
                        m_AppConfig = (SQLDBCmpCfg)ser.Deserialize(XmlReader.Create(s, readerSettings));
                        s.Close();
                        // A parsed file goes to the top of the recent list.
                        AddMRUtoMenu(openFileDialog1.FileName);   
                        openFileDialog1.Dispose();
                        // Passwords of Windows-authenticated sides are left as stored, since
                        // ActivateConfig does not copy them into the controls.
                        if(!m_AppConfig.m_Server1.bUseWindowsAuthenticate)
                        {
                            m_AppConfig.m_Server1.strPassword = Encrypter.DecryptString( m_AppConfig.m_Server1.strPassword);
                        }
                        if(!m_AppConfig.m_Server2.bUseWindowsAuthenticate)
                        {
                            m_AppConfig.m_Server2.strPassword = Encrypter.DecryptString( m_AppConfig.m_Server2.strPassword);
                        }
                        // ActivateConfig fills the controls, connects both sides and selects the
                        // saved databases.
                        ActivateConfig();
                    }
                    catch (System.Exception ex)
                    {
                        s.Close();
                        MessageBox.Show(this, "File " + openFileDialog1.FileName + " is not the SQLDBCompare configuration file! reason=" + ex.Message);
                    }  
                }
            }//end of if (openFileDialog1.ShowDialog() == DialogResult.OK)            
        }//end of menuItemOpen_Click

        /// <summary>
        /// IsAppConfigured rebuilds m_AppConfig from the current controls, so the saved file
        /// reflects what is on screen. Passwords are written encrypted.
        /// </summary>
        private void menuItemSaveAs_Click(object sender, EventArgs e)
        {
            string strMsg = "";
            // Validation also rebuilds m_AppConfig from the controls, so nothing is saved while a
            // field is missing.
            if (IsAppConfigured(ref strMsg) == false)
            {
                MessageBox.Show(this, strMsg, "Warning", MessageBoxButtons.OK);
                return;
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            System.IO.Stream myStream;
            saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.InitialDirectory = m_strExePath;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    // The chosen path is recorded in the configuration before it is written.
                    m_AppConfig.strConfigName = saveFileDialog1.FileName;

                    // The stream from OpenFile is closed before StreamWriter reopens the same path
                    // for writing.
                    myStream.Close();
                    
                    /*serialization*/
                    XmlSerializer ser = new XmlSerializer(typeof(SQLDBCmpCfg));
                    TextWriter w = new StreamWriter(saveFileDialog1.FileName);
                    SQLDBCmpCfg tmpConfig = new SQLDBCmpCfg();
                    tmpConfig = m_AppConfig;
                    // Only the passwords are encrypted; the other fields are serialized as they
                    // are.
                    tmpConfig.m_Server1.strPassword = Encrypter.EncryptString(m_AppConfig.m_Server1.strPassword);
                    tmpConfig.m_Server2.strPassword = Encrypter.EncryptString(m_AppConfig.m_Server2.strPassword);
                    ser.Serialize(w, tmpConfig);
                    w.Close();
                    // The saved file becomes the first entry of the recent list.
                    AddMRUtoMenu(saveFileDialog1.FileName);
                    
                    saveFileDialog1.Dispose();  
                }//end of if ((myStream = saveFileDialog1.OpenFile()) != null)        
            }//end of if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        }//end of menuItemSaveAs_Click

        /// <summary>
        /// Puts theFilename first, then copies back the earlier entries that are not yet in the
        /// menu, up to six items in all (SaveMRUs keeps six registry slots). A path counts as
        /// present when some item's text ends with it. For example, with A,B,C,D,E,F, opening C
        /// gives C,A,B,D,E,F, and opening a new G gives G,A,B,C,D,E.
        /// </summary>
        protected void AddMRUtoMenu(string theFilename)
        {
            if (theFilename != null && theFilename.Length>0)
            {
                MenuItem newItem = new MenuItem();
                newItem.Click += new EventHandler(this.menuItemMRUFile_Click);
                newItem.Text = theFilename;

                // pull out all menu items
                string[] existingItems = new string[menuItemMRU.MenuItems.Count];
                for (int i=0; i<menuItemMRU.MenuItems.Count; i++)
                    existingItems[i] = menuItemMRU.MenuItems[i].Text;

                // and add them back, starting with the new one
                menuItemMRU.MenuItems.Clear();
                // The new item is added first, so MenuContainsFile finds it and its older copy is
                // skipped below.
                menuItemMRU.MenuItems.Add( newItem );

                string strTemp = "";
                int nValidItem = 0;
                for (int i=0; i<existingItems.Length; i++)
                {
                    strTemp = existingItems[i];
                    // An old entry is skipped when some item already in the rebuilt menu ends with
                    // its text.
                    if (MenuContainsFile(strTemp) == false)
                    {
                        nValidItem++;
                        // nValidItem reaches 6 on the sixth kept entry, so at most five old
                        // entries follow the new one.
                        if (nValidItem >= 6)
                        {
                            break;
                        }
                        else
                        {
                            newItem = new MenuItem();
                            newItem.Click += new EventHandler(this.menuItemMRUFile_Click);
                            newItem.Text = existingItems[i];
                            menuItemMRU.MenuItems.Add( newItem );
                        }
                    }
                }//end of for (int i=0; i<existingItems.Length; i++)
            }
        }//end of AddMRUtoMenu

        /// <summary>
        /// The clicked item's text is the config file path. A file that cannot be read or
        /// deserialized is reported and dropped from the recent list and the registry.
        /// </summary>
        private void menuItemMRUFile_Click(object sender, EventArgs e)
        {
            string strFileName = "";
            System.IO.FileStream file = null;
            try
            {
                MenuItem senderMenu = (MenuItem) sender;
                strFileName = senderMenu.Text;
                // FileMode.Open throws when the file is gone, and the catch then removes it from
                // the list.
                file = System.IO.File.Open(strFileName, System.IO.FileMode.Open);
                // read
                XmlSerializer ser = new XmlSerializer(typeof(SQLDBCmpCfg));
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                m_AppConfig = (SQLDBCmpCfg)ser.Deserialize(XmlReader.Create(file, readerSettings));
                m_AppConfig.m_Server1.strPassword = Encrypter.DecryptString( m_AppConfig.m_Server1.strPassword);
                m_AppConfig.m_Server2.strPassword = Encrypter.DecryptString( m_AppConfig.m_Server2.strPassword);
                file.Close();
                // Re-adding moves the clicked entry to the top of the list.
                AddMRUtoMenu(strFileName);
                ActivateConfig();
            }
            catch (System.Exception ex)
            {
                if (file != null)
                {
                    file.Close();
                }
                    MessageBox.Show(this, "File " + strFileName + " is not the SQLDBCompare configuration file! reason=" + ex.Message);
                // Removal uses the exact path text of the clicked item.
                RemoveMRUItem(strFileName);

            }    
        }//end of menuItemMRUFile_Click

        /// <summary>
        /// Replaces m_AppConfig with settings read from the controls. The first failing check sets
        /// strMsg and returns false. Checks run in order: server name, then username and password
        /// (SQL authentication only), then database, first for side 1 and then for side 2.
        /// </summary>
        private bool IsAppConfigured(ref string strMsg)
        {
            bool bRet = false;
             strMsg = "";
            // m_AppConfig is replaced even when validation fails.
            m_AppConfig = new SQLDBCmpCfg();
            m_AppConfig.m_Server1 = GetSQLServer1Config();
            m_AppConfig.m_Server2 = GetSQLServer2Config();

            if (m_AppConfig.m_Server1.strServerName.Length == 0)
            {
                strMsg = "Server 1 is not configured!";
                return bRet;
            }
            if(m_AppConfig.m_Server1.bUseWindowsAuthenticate == false)
            {
                if (m_AppConfig.m_Server1.strUserName.Length == 0)
                {
                    strMsg = "Username Field for Server 1 is empty!";
                    return bRet;
                }
                // Passwords are trimmed by GetSQLServer1Config, so one made only of spaces counts
                // as empty here.
                if (m_AppConfig.m_Server1.strPassword.Length == 0)
                {
                    strMsg = "Password field for Server 1 is empty!";
                    return bRet;
                }
            }
            if (m_AppConfig.m_Server1.strDatabase.Length == 0)
            {
                strMsg = "No Database in Server 1 is selected!";
                return bRet;
            }

            // Side 2 is checked, in the same order, only after side 1 passes.
            if (m_AppConfig.m_Server2.strServerName.Length == 0)
            {
                strMsg = "Server 2 is not configured!";
                return bRet;
            }
            if(m_AppConfig.m_Server2.bUseWindowsAuthenticate == false)
            {
                if (m_AppConfig.m_Server2.strUserName.Length == 0)
                {
                    strMsg = "Username Field for Server 2 is empty!";
                    return bRet;
                }
                if (m_AppConfig.m_Server2.strPassword.Length == 0)
                {
                    strMsg = "Password field for Server 2 is empty!";
                    return bRet;
                }
            }
            if (m_AppConfig.m_Server2.strDatabase.Length == 0)
            {
                strMsg = "No Database in Server 2 is selected!";
                return bRet;
            }

            bRet = true;
            return bRet;
        }//end of IsAppConfigued

        private bool MenuContainsFile(string theFilename)
        {
            // Example: with "C:\cfg\a.xml" in the menu, both "C:\cfg\a.xml" and "a.xml" count as
            // present.
            foreach (MenuItem m in menuItemMRU.MenuItems)
            {
                if (m.Text.EndsWith(theFilename))
                {
                    return true;
                }
            }
            return false;
        }//end of MenuContainsFile

        /// <summary>
        /// Writes items in menu order as File_0, File_1… and deletes the slots up to File_5 that
        /// are no longer used. For example, four items fill File_0–File_3, and File_4 and File_5
        /// are removed. DeleteValue with false does not throw when the value is absent. Write
        /// errors are ignored.
        /// </summary>
        private void SaveMRUs()
        {
            // CreateSubKey opens the key for writing, or creates it on the first save.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(pathMRU);

            try
            {
                int index=0;
                // Menu order becomes slot order, which LoadMRUs restores by sorting the value
                // names.
                foreach (MenuItem m in menuItemMRU.MenuItems)
                {
                    string subKey = string.Format("File_{0}",index++);
                    string fileName = m.Text;
                    key.SetValue( subKey, fileName );
                }

                // wipe out any other MRUs
                for (int i=index; i<6; i++)
                {
                    string subKey = string.Format("File_{0}",i);
                    key.DeleteValue(subKey, false);
                }
            }
            catch (Exception)
            {

            }
            key.Close();
        }//end of SaveMRUs

        /// <summary>
        /// Adds every value under the recent-files key, skipping empty and duplicate paths. Nothing
        /// happens when the key does not exist yet.
        /// </summary>
        private void LoadMRUs()
        {
            // Opened read-only, since values are only read here.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(pathMRU);
            if (key == null)
                return;

            try
            {
                string[] valueNames = key.GetValueNames();
                // Mono's registry lists values in no set order; File_0, File_1… sort back into
                // the order SaveMRUs wrote.
                Array.Sort(valueNames);
                foreach(string strKey in valueNames)
                {
                    // Slot names File_0 to File_5 each have one digit, so the sort above keeps
                    // them in numeric order; each kept path becomes an item wired to
                    // menuItemMRUFile_Click.
                    string strFile = key.GetValue(strKey).ToString();
                    if ((strFile != null) && (strFile.Length > 0) && (MenuContainsFile(strFile) == false))
                    {
                        MenuItem newItem = new MenuItem();

                        newItem.Click += new EventHandler(this.menuItemMRUFile_Click);
                        newItem.Text = strFile;

                        this.menuItemMRU.MenuItems.Add(newItem);
                    }
                }//end of foreach(string strKey in valueNames)
            }
            catch (Exception)
            {
            }
            key.Close();
        }//end of LoadMRUs

        /// <summary>
        /// Closing also saves the recent files, so closing the window keeps the list.
        /// </summary>
        private void CompareDatabaseOptionDlg_Closing(object sender, CancelEventArgs e)
        {
            // The save runs on every close, including closes started from the title bar.
            SaveMRUs();
        }//end of CompareDatabaseOptionDlg_Closing

        /// <summary>
        /// Order matters. Setting the check box fires CheckedChanged, which enables the credential
        /// fields. Credentials must be in place before LoadDatabaseNameComboBox1/2 reads them.
        /// Setting Text on a drop-down list combo selects the matching item, and that fires
        /// SelectedIndexChanged, which connects and fills the tree.
        /// </summary>
        private void ActivateConfig()
        {
            if (m_AppConfig != null)
            {
                /* data for Server 1*/
                if (comboBoxServer1.Items.Contains(m_AppConfig.m_Server1.strServerName) == false)
                {
                    comboBoxServer1.Items.Add(m_AppConfig.m_Server1.strServerName);
                }
                comboBoxServer1.Text = m_AppConfig.m_Server1.strServerName;

                // CheckedChanged fires only when the value differs, so the enabled state of the
                // credential fields changes only then.
                checkBoxUseWindowAuthentication1.Checked = m_AppConfig.m_Server1.bUseWindowsAuthenticate;
                if (m_AppConfig.m_Server1.bUseWindowsAuthenticate == false)
                {
                    textBoxUsername1.Text = m_AppConfig.m_Server1.strUserName;
                    textBoxPassword1.Text = m_AppConfig.m_Server1.strPassword;
                }
                // With bPopMsg true, an unreachable server shows a message, and the database combo
                // keeps its earlier items.
                LoadDatabaseNameComboBox1(true);

                // Items.Contains compares the strings exactly, so the saved database name must
                // match in case.
                if (comboBoxDatabaseName1.Items.Contains(m_AppConfig.m_Server1.strDatabase))
                {
                    comboBoxDatabaseName1.Text = m_AppConfig.m_Server1.strDatabase;
                }
                else
                {
                    MessageBox.Show(this, "Can't found database " + m_AppConfig.m_Server1.strDatabase + " on server 1", "Error");
                }

                /* data for Server 2*/
                if (comboBoxServer2.Items.Contains(m_AppConfig.m_Server2.strServerName) == false)
                {
                    comboBoxServer2.Items.Add(m_AppConfig.m_Server2.strServerName);
                }
                // Side 2 follows the same order: server, authentication, credentials, database
                // list, database.
                comboBoxServer2.Text = m_AppConfig.m_Server2.strServerName;

                checkBoxUseWindowAuthentication2.Checked = m_AppConfig.m_Server2.bUseWindowsAuthenticate;
                if (m_AppConfig.m_Server2.bUseWindowsAuthenticate == false)
                {
                    textBoxUsername2.Text = m_AppConfig.m_Server2.strUserName;
                    textBoxPassword2.Text = m_AppConfig.m_Server2.strPassword;
                }
                
                LoadDatabaseNameComboBox2(true);

                if (comboBoxDatabaseName2.Items.Contains(m_AppConfig.m_Server2.strDatabase))
                {
                    comboBoxDatabaseName2.Text = m_AppConfig.m_Server2.strDatabase;
                }
                else
                {
                    MessageBox.Show(this, "Can't found database " + m_AppConfig.m_Server2.strDatabase + " on server 2", "Error");
                }
            }
        }

        /// <summary>
        /// The name is bracket-quoted with ']' doubled, so "a]b" becomes "[a]]b]". The result is -1
        /// after a message on any failure. Row and column are read 1-based.
        /// </summary>
        public static int GetRecordCountFromTable(string strTableName, sqldmoTypeLib.Database2 database)
        {
            int nCount = -1;
            try
            {
                // Example: table Order]Lines becomes SELECT COUNT(*) AS 'EXP1' FROM
                // [Order]]Lines].
                string strSelectRecordCount = "SELECT COUNT(*) AS 'EXP1' FROM [" + strTableName.Replace("]", "]]") + "]";
                sqldmoTypeLib.QueryResults qr;
                string strError;

                qr = database.ExecuteWithResultsAndMessages(strSelectRecordCount, strSelectRecordCount.Length + 10, out strError);
                // The count is the first column of the first row, read as text and converted.
                nCount = Convert.ToInt32(qr.GetColumnString(1, 1));
            }
            catch(System.Exception e)
            {
                MessageBox.Show("Exception caught while Count Record GetRecordCountFromTable.  Reason=" + e.Message, "Error");
                nCount = -1;
            }


            return nCount;
        }

        //get the table count by its SQL script "count() where"

        public static int GetRecordCountFromTableAndScript(string strTableName, string strSQL, sqldmoTypeLib.Database2 database)
        {
            // The condition is taken from the lower-cased script, from "where" up to "order by".
            // "SELECT * FROM T WHERE Id > 5 ORDER BY Id" gives "SELECT COUNT(*) as 'Exp1' FROM [T]
            // where id > 5 ". Literals in the condition are lower-cased too. A keyword at position
            // 0 is not counted.
            int nCount = -1;
            try
            {
                string strLowerSQL = strSQL.Trim().ToLower();
                // Example: "SELECT * FROM T" has neither keyword, so the count covers the whole
                // table.
                int nWhereIndex = strLowerSQL.IndexOf("where");
                int nOrderByIndex = strLowerSQL.IndexOf("order by");
                string strSelectRecordCount = "SELECT COUNT(*) as 'Exp1' FROM [" + strTableName.Replace("]", "]]") + "]";
                string strWhereClause = "";
                if (nOrderByIndex > 0)
                {
                    if (nWhereIndex > 0)
                    {
                        strWhereClause = strLowerSQL.Substring(nWhereIndex, nOrderByIndex - nWhereIndex);
                    }
                    else
                    {
                        strWhereClause = "";
                    }
                }
                else
                {
                    if (nWhereIndex > 0)
                    {
                        // Without order by, everything from "where" to the end of the script is
                        // used.
                        strWhereClause = strLowerSQL.Substring(nWhereIndex);
                    }
                    else
                    {
                        strWhereClause = "";
                    }
                }

                // A single space separates the count query from the condition; with no condition
                // the query ends in that space.
                strSQL = strSelectRecordCount + " " + strWhereClause;
                sqldmoTypeLib.QueryResults qr;
                string strError;

                qr = database.ExecuteWithResultsAndMessages(strSQL, strSQL.Length + 10, out strError);
                nCount = Convert.ToInt32(qr.GetColumnString(1, 1));
            }
            catch (System.Exception e)
            {
                MessageBox.Show("Exception caught while Count Record GetRecordCountFromTableAndScript.  Reason=" + e.Message, "Error");
                nCount = -1;
            }
            return nCount;
        }//end of GetRecordCountFromTableAndScript

        /// <summary>
        /// Removes the menu item whose text equals strItem and deletes each File_i value holding
        /// the same path. Any registry error ends the loop silently.
        /// </summary>
        private void RemoveMRUItem(string strItem)
        {
            // Opened writable, so that matching values can be deleted.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(pathMRU,true);
            try
            {
                // The loop index serves both as the menu position and as the File_i slot number,
                // which line up when the list was last saved in menu order.
                for (int i = 0; i < menuItemMRU.MenuItems.Count; i++)
                {
                    string subKey = string.Format("File_{0}", i);
                    if(menuItemMRU.MenuItems[i].Text.Equals(strItem)==true)
                    {
                        menuItemMRU.MenuItems.Remove(menuItemMRU.MenuItems[i]);
                    }

                    string strFile = key.GetValue(subKey).ToString();
                    if (strFile.Equals(strItem) == true)
                    {
                        key.DeleteValue(subKey);
                    }
                }
                key.Close();
            }
            catch (Exception)
            {
                if (key != null)
                    key.Close();
            }
        }//end of RemoveMRUItem

        private void menuItemSyncLog_Click(object sender, EventArgs e)
        {
            LoggConfigDlg loggDlg = new LoggConfigDlg();
            loggDlg.ShowDialog();
        }//end of menuItemSyncLog_Click
    }//end of public class CompareDatabaseOptionDlg : System.Windows.Forms.Form
}
