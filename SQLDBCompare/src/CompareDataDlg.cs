/*
 * A dialog with two side-by-side SQL editors, one per server, used to run both queries and compare
 * the rows they return. It reads its editors and options from the static
 * CompareDatabaseOptionDlg.m_AppConfig when built, and btnClose_Click writes the same fields back.
 * Compare checks both scripts and the license status, then builds access objects from the two
 * server configs. It runs both queries on a thread-pool thread while a modal progress window is
 * up, and the results land in static data sets on CompareDatabaseOptionDlg for TableDiffDlg to
 * process. Save As writes the server configs and dialog settings to XML, and SizeChanged lays the
 * controls out by hand.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Threading;
using System.Xml.Serialization;                 
using System.IO;

using SyntaxColoredEditor;
using BestCommonObj;
using SQLDBCompareCmd;

namespace SQLDBCompare
{
    /// <summary>
    /// Summary description for CompareDataDlg.
    /// </summary>
    public class CompareDataDlg : Form
    {
        /// <summary>
        /// The left editor holds the query for server 1 and the right one the query for server 2;
        /// the constructor binds each to its own working database.
        /// </summary>
        private SyntaxColoredEditor.SyntaxColoredEditor syntaxColoredEditor1;
        private SyntaxColoredEditor.SyntaxColoredEditor syntaxColoredEditor2;
        private System.Windows.Forms.Label labelServer1;
        private System.Windows.Forms.Label labelServer2;
        private System.Windows.Forms.Button btnCheckSyntax1;
        private System.Windows.Forms.Button btnCopy1;
        private System.Windows.Forms.Button btnCopy2;
        private System.Windows.Forms.Button btnCheckSyntax2;
        private System.Windows.Forms.TextBox textBoxOutFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxShowDetail;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox checkBoxShowDiffOnly;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Shared with QueryTwoDatabases, which sets it after its queries finish or throw.
        /// btnCompare_Click creates a new one for each compare and waits on it after the progress
        /// window closes.
        /// </summary>
        public static AutoResetEvent m_AutoResetEvent;
        /// <summary>
        /// Copies of the editor text taken on the UI thread before the worker starts;
        /// QueryTwoDatabases reads these fields rather than the editor controls.
        /// </summary>
        private string m_strSQL1 = "";
        private string m_strSQL2 = "";
        /// <summary>
        /// Server names shown in the labels, progress text and result messages.
        /// </summary>
        private string m_strServer1 = "";
        private string m_strServer2 = "";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button btnCompare;

        /// <summary>
        /// Reads m_SQLDatabase1, m_SQLDatabase2 and m_AppConfig from CompareDatabaseOptionDlg, so
        /// those static fields must be filled before this dialog is built.
        /// </summary>
        public CompareDataDlg( 
            string strServer1, 
            string strServer2)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            syntaxColoredEditor1.ColorSyntaxContent(true);
            syntaxColoredEditor1.SetWorkingDatabase(CompareDatabaseOptionDlg.m_SQLDatabase1);

            syntaxColoredEditor2.ColorSyntaxContent(true);
            syntaxColoredEditor2.SetWorkingDatabase(CompareDatabaseOptionDlg.m_SQLDatabase2);
            
            
            labelServer1.Text = strServer1;
            labelServer2.Text = strServer2;

            m_strServer1 = strServer1;
            m_strServer2 = strServer2;

            // 
            // Load Old Config for synax editor 1 and 2
            LoadConfig();

            // Replaces the designer title, which is set inside InitializeComponent.
            this.Text = "Data Compare | Data Compare Configure Dialog";
        }

        private void LoadConfig()
        {
            syntaxColoredEditor1.TextContent = CompareDatabaseOptionDlg.m_AppConfig.strSQL1;
            syntaxColoredEditor2.TextContent = CompareDatabaseOptionDlg.m_AppConfig.strSQL2;
            
            checkBoxShowDetail.Checked = CompareDatabaseOptionDlg.m_AppConfig.bShowDetail;
            textBoxOutFile.Text = CompareDatabaseOptionDlg.m_AppConfig.strOutputFile;

            checkBoxShowDiffOnly.Checked = CompareDatabaseOptionDlg.m_AppConfig.bShowDiffOnly;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Standard dispose pattern: managed components are released only when disposing is
            // true.
            if( disposing )
            {
                if ( components != null ) 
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
            this.syntaxColoredEditor1 = new SyntaxColoredEditor.SyntaxColoredEditor();
            this.syntaxColoredEditor2 = new SyntaxColoredEditor.SyntaxColoredEditor();
            this.labelServer1 = new System.Windows.Forms.Label();
            this.labelServer2 = new System.Windows.Forms.Label();
            this.btnCompare = new System.Windows.Forms.Button();
            this.btnCheckSyntax1 = new System.Windows.Forms.Button();
            this.btnCopy1 = new System.Windows.Forms.Button();
            this.btnCopy2 = new System.Windows.Forms.Button();
            this.btnCheckSyntax2 = new System.Windows.Forms.Button();
            this.textBoxOutFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxShowDetail = new System.Windows.Forms.CheckBox();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.checkBoxShowDiffOnly = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // syntaxColoredEditor1
            // 
            this.syntaxColoredEditor1.EnableCheckSyntaxButton = true;
            this.syntaxColoredEditor1.Location = new System.Drawing.Point(0, 24);
            this.syntaxColoredEditor1.Name = "syntaxColoredEditor1";
            this.syntaxColoredEditor1.PrintHeader = "Printed by Best AlriRen SyntaxColoredEditor";
            this.syntaxColoredEditor1.ReadOnly = false;
            this.syntaxColoredEditor1.ShowRunButton = true;
            this.syntaxColoredEditor1.Size = new System.Drawing.Size(400, 280);
            this.syntaxColoredEditor1.StatusBarVisible = false;
            this.syntaxColoredEditor1.TabIndex = 0;
            this.syntaxColoredEditor1.TextContent = "";
            this.syntaxColoredEditor1.ToolBarVisible = false;
            // 
            // syntaxColoredEditor2
            // 
            this.syntaxColoredEditor2.EnableCheckSyntaxButton = true;
            this.syntaxColoredEditor2.Location = new System.Drawing.Point(400, 24);
            this.syntaxColoredEditor2.Name = "syntaxColoredEditor2";
            this.syntaxColoredEditor2.PrintHeader = "Printed by Best AlriRen SyntaxColoredEditor";
            this.syntaxColoredEditor2.ReadOnly = false;
            this.syntaxColoredEditor2.ShowRunButton = true;
            this.syntaxColoredEditor2.Size = new System.Drawing.Size(400, 280);
            this.syntaxColoredEditor2.StatusBarVisible = false;
            this.syntaxColoredEditor2.TabIndex = 1;
            this.syntaxColoredEditor2.TextContent = "";
            this.syntaxColoredEditor2.ToolBarVisible = false;
            // 
            // labelServer1
            // 
            this.labelServer1.Location = new System.Drawing.Point(8, 0);
            this.labelServer1.Name = "labelServer1";
            this.labelServer1.Size = new System.Drawing.Size(368, 16);
            this.labelServer1.TabIndex = 2;
            this.labelServer1.Text = "Server1";
            // 
            // labelServer2
            // 
            this.labelServer2.Location = new System.Drawing.Point(400, 0);
            this.labelServer2.Name = "labelServer2";
            this.labelServer2.Size = new System.Drawing.Size(368, 16);
            this.labelServer2.TabIndex = 3;
            this.labelServer2.Text = "Server2";
            // 
            // btnCompare
            // 
            this.btnCompare.Location = new System.Drawing.Point(640, 376);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.TabIndex = 4;
            this.btnCompare.Text = "Compare";
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // btnCheckSyntax1
            // 
            this.btnCheckSyntax1.Location = new System.Drawing.Point(16, 312);
            this.btnCheckSyntax1.Name = "btnCheckSyntax1";
            this.btnCheckSyntax1.Size = new System.Drawing.Size(88, 23);
            this.btnCheckSyntax1.TabIndex = 5;
            this.btnCheckSyntax1.Text = "Check Syntax";
            this.btnCheckSyntax1.Click += new System.EventHandler(this.btnCheckSyntax1_Click);
            // 
            // btnCopy1
            // 
            this.btnCopy1.Location = new System.Drawing.Point(120, 312);
            this.btnCopy1.Name = "btnCopy1";
            this.btnCopy1.TabIndex = 6;
            this.btnCopy1.Text = "Copy -->";
            this.btnCopy1.Click += new System.EventHandler(this.btnCopy1_Click);
            // 
            // btnCopy2
            // 
            this.btnCopy2.Location = new System.Drawing.Point(608, 312);
            this.btnCopy2.Name = "btnCopy2";
            this.btnCopy2.TabIndex = 7;
            this.btnCopy2.Text = "<-- Copy";
            this.btnCopy2.Click += new System.EventHandler(this.btnCopy2_Click);
            // 
            // btnCheckSyntax2
            // 
            this.btnCheckSyntax2.Location = new System.Drawing.Point(696, 312);
            this.btnCheckSyntax2.Name = "btnCheckSyntax2";
            this.btnCheckSyntax2.Size = new System.Drawing.Size(88, 23);
            this.btnCheckSyntax2.TabIndex = 8;
            this.btnCheckSyntax2.Text = "Check Syntax";
            this.btnCheckSyntax2.Click += new System.EventHandler(this.btnCheckSyntax2_Click);
            // 
            // textBoxOutFile
            // 
            this.textBoxOutFile.Location = new System.Drawing.Point(200, 360);
            this.textBoxOutFile.Name = "textBoxOutFile";
            this.textBoxOutFile.Size = new System.Drawing.Size(304, 20);
            this.textBoxOutFile.TabIndex = 9;
            this.textBoxOutFile.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 344);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "Output File";
            // 
            // checkBoxShowDetail
            // 
            this.checkBoxShowDetail.Location = new System.Drawing.Point(8, 352);
            this.checkBoxShowDetail.Name = "checkBoxShowDetail";
            this.checkBoxShowDetail.Size = new System.Drawing.Size(184, 16);
            this.checkBoxShowDetail.TabIndex = 11;
            this.checkBoxShowDetail.Text = "Show comparing results in file?";
            this.checkBoxShowDetail.CheckedChanged += new System.EventHandler(this.checkBoxShowDetail_CheckedChanged);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(560, 376);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.TabIndex = 12;
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(512, 360);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(24, 23);
            this.btnBrowse.TabIndex = 13;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // checkBoxShowDiffOnly
            // 
            this.checkBoxShowDiffOnly.Enabled = false;
            this.checkBoxShowDiffOnly.Location = new System.Drawing.Point(8, 368);
            this.checkBoxShowDiffOnly.Name = "checkBoxShowDiffOnly";
            this.checkBoxShowDiffOnly.Size = new System.Drawing.Size(176, 16);
            this.checkBoxShowDiffOnly.TabIndex = 14;
            this.checkBoxShowDiffOnly.Text = "Show Differences Only";
            this.checkBoxShowDiffOnly.CheckedChanged += new System.EventHandler(this.checkBoxShowDiffOnly_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(720, 376);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CompareDataDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(800, 405);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.checkBoxShowDiffOnly);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.checkBoxShowDetail);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxOutFile);
            this.Controls.Add(this.btnCheckSyntax2);
            this.Controls.Add(this.btnCopy2);
            this.Controls.Add(this.btnCopy1);
            this.Controls.Add(this.btnCheckSyntax1);
            this.Controls.Add(this.btnCompare);
            this.Controls.Add(this.labelServer2);
            this.Controls.Add(this.labelServer1);
            this.Controls.Add(this.syntaxColoredEditor2);
            this.Controls.Add(this.syntaxColoredEditor1);
            this.Name = "CompareDataDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CompareDataDlg";
            this.SizeChanged += new System.EventHandler(this.CompareDataDlg_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Overwrites the right editor with the left editor's text; the right editor's text is
        /// lost.
        /// </summary>
        private void btnCopy1_Click(object sender, System.EventArgs e)
        {
            syntaxColoredEditor2.TextContent = syntaxColoredEditor1.TextContent;
        }

        /// <summary>
        /// Mirror of btnCopy1_Click: overwrites the left editor with the right editor's text.
        /// </summary>
        private void btnCopy2_Click(object sender, System.EventArgs e)
        {
            syntaxColoredEditor1.TextContent = syntaxColoredEditor2.TextContent;
        }

        /// <summary>
        /// The result of IsValidGenericSQL is not used; only strReason is shown. The third argument
        /// is false for the right editor and true for the left, matching the calls in
        /// btnCompare_Click.
        /// </summary>
        private void btnCheckSyntax2_Click(object sender, System.EventArgs e)
        {
            string strReason = "";

            SelectColumnsFromTwoTablesDlg.IsValidGenericSQL(
                syntaxColoredEditor2.TextContent,
                out strReason,
                false);

            System.Windows.Forms.MessageBox.Show(strReason);

        }

        private void btnCheckSyntax1_Click(object sender, System.EventArgs e)
        {
            string strReason="";

            SelectColumnsFromTwoTablesDlg.IsValidGenericSQL(
                syntaxColoredEditor1.TextContent,
                out strReason,
                true);

            System.Windows.Forms.MessageBox.Show(strReason);
        }

        /// <summary>
        /// When checked, fills a blank box with StartupPath plus \CompareResult.htm (for example
        /// C:\App becomes C:\App\CompareResult.htm), and text that is only whitespace counts as
        /// blank. When unchecked, it disables and clears checkBoxShowDiffOnly, so that box cannot
        /// stay ticked through this handler while details are off.
        /// </summary>
        private void checkBoxShowDetail_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxShowDetail.Checked)
            {
                if (textBoxOutFile.Text.Trim().Length == 0)
                {
                    string strOutputFile = Application.StartupPath + @"\CompareResult.htm";
                    textBoxOutFile.Text = strOutputFile;
                }
                checkBoxShowDiffOnly.Enabled = true;
            }else
            {
                checkBoxShowDiffOnly.Enabled = false;
                checkBoxShowDiffOnly.Checked = false;
            }
        }

        private void checkBoxShowDiffOnly_CheckedChanged(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// The text box changes only when the user confirms with OK; Cancel keeps the previous
        /// path.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "html files (*.htm)|*.htm |All files(*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.InitialDirectory = Application.StartupPath;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxOutFile.Text = saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Checks only that each editor has non-whitespace text, starting with the left one, so the
        /// message names the first blank editor. It clears strMsg first, so the caller gets an
        /// empty string on success.
        /// </summary>
        private bool IsAppConfigured(ref string strMsg)
        {
            strMsg = "";


            if (syntaxColoredEditor1.TextContent.Trim().Length == 0)
            {
                strMsg = "No SQL statement is specified for the first comparing data!";
                return false;
            }


            if (syntaxColoredEditor2.TextContent.Trim().Length==0)
            {
                strMsg = "No SQL statement is specified for the second comparing data!";
                return false;
            }

            
            return true;
        }


        /// <summary>
        /// Saves the server settings plus this dialog's query texts and options to an XML file
        /// chosen by the user. Nothing is written if either editor is blank.
        /// </summary>
        private void btnSaveAs_Click(object sender, System.EventArgs e)
        {
            string strMsg = "";
            if (!IsAppConfigured(ref strMsg))
            {
                System.Windows.Forms.MessageBox.Show(this, strMsg, "Warning", MessageBoxButtons.OK);
                return;
            }

            System.IO.Stream dlgStream = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.OverwritePrompt = true;

            saveFileDialog.InitialDirectory = Application.StartupPath;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // OpenFile creates or empties the chosen file. Its stream is closed at once,
                // because StreamWriter then opens the same path by name.
                if ((dlgStream = saveFileDialog.OpenFile()) != null)
                {
                    dlgStream.Close();

                    XmlSerializer xs=new XmlSerializer(typeof(SQLDBCmpCfg));
                    TextWriter twExt = new StreamWriter(saveFileDialog.FileName);
                    
                    SQLDBCmpCfg cfgSerializer = new SQLDBCmpCfg();
                    cfgSerializer.strConfigName = saveFileDialog.FileName;
                    cfgSerializer.m_Server1 = CompareDatabaseOptionDlg.GetSQLServer1Config();
                    cfgSerializer.m_Server2 = CompareDatabaseOptionDlg.GetSQLServer2Config();

                    // The password fields are replaced with the output of Encrypter.EncryptString
                    // before serializing, so the XML does not carry them as typed.
                    cfgSerializer.m_Server1.strPassword = Encrypter.EncryptString(cfgSerializer.m_Server1.strPassword);
                    cfgSerializer.m_Server2.strPassword = Encrypter.EncryptString(cfgSerializer.m_Server2.strPassword);

                    cfgSerializer.strSQL1 = syntaxColoredEditor1.TextContent;
                    cfgSerializer.strSQL2 = syntaxColoredEditor2.TextContent;
                    cfgSerializer.bShowDetail = checkBoxShowDetail.Checked;

                    cfgSerializer.strOutputFile = textBoxOutFile.Text;
                    cfgSerializer.bShowDiffOnly = checkBoxShowDiffOnly.Checked;

                    // Writes the SQLDBCmpCfg object through XmlSerializer; strConfigName records
                    // the file's own path.
                    xs.Serialize(twExt,cfgSerializer);
                    twExt.Close();

                    saveFileDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Validates both scripts, checks the license status, runs both queries in the background,
        /// asks to go on after showing the row counts, then hands off to TableDiffDlg. Any early
        /// exit after the queries have run disposes the data sets and re-enables the button.
        /// </summary>
        private void btnCompare_Click(object sender, System.EventArgs e)
        {
            string strReason ="";
            
            int nRecNum1 = -1;
            int nRecNum2 = -1;

            // The left script is checked first; the first failure shows its reason and stops
            // before any license check or query.
            if (!SelectColumnsFromTwoTablesDlg.IsValidGenericSQL(syntaxColoredEditor1.TextContent, out strReason, true))
            {
                MessageBox.Show(strReason,"Syntax Error");
                return;
            }
            if (!SelectColumnsFromTwoTablesDlg.IsValidGenericSQL(syntaxColoredEditor2.TextContent, out strReason, false))
            {
                MessageBox.Show(strReason, "Syntax Error");
                return;
            }
            // For an expired, invalid-key or invalid-computer-ID status, the handler returns
            // whatever the user answers in LicenseInfoDlg; No only adds a warning. For an expired
            // trial, only Yes returns, and any other answer falls through to the comparison.
            if (CompareDatabaseOptionDlg.m_nVersionStatus == ApplicationStatus.REG_STATUS_EXPIRED ||
                CompareDatabaseOptionDlg.m_nVersionStatus == ApplicationStatus.REG_STATUS_INVALID_KEY ||
                CompareDatabaseOptionDlg.m_nVersionStatus == ApplicationStatus.REG_INVALID_COMPUTER_ID_KEY)
            {
                LicenseInfoDlg licenseDlg = new LicenseInfoDlg(
                    CompareDatabaseOptionDlg.m_nVersionStatus,
                    CompareDatabaseOptionDlg.m_strLicenseInfoMsg);

                if (licenseDlg.ShowDialog() == DialogResult.Yes)
                {
                    return;
                }
                else
                {
                    MessageBox.Show(this, "The license for this product is not valid, you can't continue!", "Warning", MessageBoxButtons.OK);
                    return;
                }
                
            }else if ( CompareDatabaseOptionDlg.m_nVersionStatus == ApplicationStatus.REG_STATUS_TRIAL_EXPIRED )
            {
                LicenseInfoDlg licenseDlg = new LicenseInfoDlg(
                    CompareDatabaseOptionDlg.m_nVersionStatus,
                    CompareDatabaseOptionDlg.m_strLicenseInfoMsg);

                if (licenseDlg.ShowDialog() == DialogResult.Yes)
                {
                    return;
                }
            }

            try{
                // Snapshots the scripts for the worker thread. The button is disabled so a second
                // compare cannot start while this one runs.
                m_strSQL1 = syntaxColoredEditor1.TextContent;
                m_strSQL2 = syntaxColoredEditor2.TextContent;

                btnCompare.Enabled = false;
                SQLServerConfig cfgServer1 = CompareDatabaseOptionDlg.GetSQLServer1Config();
                SQLServerConfig cfgServer2 = CompareDatabaseOptionDlg.GetSQLServer2Config();

                // Replaces both static access objects with fresh ones built from the current
                // server configs, so the queries use the latest server settings.
                CompareDatabaseOptionDlg.m_accessData1 = new StaticData(
                    cfgServer1.strServerName,
                    cfgServer1.strUserName,
                    cfgServer1.strPassword,
                    cfgServer1.strDatabase,
                    cfgServer1.bUseWindowsAuthenticate);

                CompareDatabaseOptionDlg.m_accessData2 = new StaticData(
                    cfgServer2.strServerName,
                    cfgServer2.strUserName,
                    cfgServer2.strPassword,
                    cfgServer2.strDatabase,
                    cfgServer2.bUseWindowsAuthenticate);

                // Cleared first so that a null after the wait means that query failed or never
                // ran, rather than leaving results from an earlier compare.
                CompareDatabaseOptionDlg.m_dataSet1 = null;
                CompareDatabaseOptionDlg.m_dataSet2 = null;

                // start the thread to query two sql 
                m_AutoResetEvent=new AutoResetEvent(true);
                ProgressWindow pw = new ProgressWindow();
                pw.Text = "Query databases...";

                // The progress window is the work item's state; QueryTwoDatabases casts it to
                // IProgressCallback and calls End when done. ShowDialog is modal, so this handler
                // does not continue until the window closes.
                ThreadPool.QueueUserWorkItem(new WaitCallback(QueryTwoDatabases), pw);
                pw.ShowDialog();
                // The timeout is 4*3600*1000 = 14,400,000 ms, or four hours.
                m_AutoResetEvent.WaitOne( 4*3600*1000, false);

                // Both data sets are needed to go on. The user sees both row counts, and answering
                // No disposes the data sets and re-enables Compare.
                if ( CompareDatabaseOptionDlg.m_dataSet1 != null && CompareDatabaseOptionDlg.m_dataSet2 != null )
                {
                    nRecNum1 = CompareDatabaseOptionDlg.GetRecNumInDataSet(CompareDatabaseOptionDlg.m_dataSet1);
                    nRecNum2 = CompareDatabaseOptionDlg.GetRecNumInDataSet(CompareDatabaseOptionDlg.m_dataSet2);
                    strReason="There are " +nRecNum1.ToString()+" records in first query of " + m_strServer1;
                    strReason += " and "+nRecNum2.ToString()+" records in second query of "+m_strServer2+". ";
                    strReason += "Do you want to continue data records comparison?";
                    if (System.Windows.Forms.DialogResult.Yes != MessageBox.Show(strReason, "Information", MessageBoxButtons.YesNo))
                    {
                        CompareDatabaseOptionDlg.DisposeDataSets();
                        btnCompare.Enabled = true;
                        return;
                    }
                }else{
                    // Builds one message covering whichever queries returned null; if both did,
                    // both sentences appear, left first.
                    strReason = "";
                    if (CompareDatabaseOptionDlg.m_dataSet1 == null)
                    {
                        strReason = "The script in left editor for server "+m_strServer1+" does not return correct result.";
                        strReason += " Please check the script and try again! ";
                    }
                    if (CompareDatabaseOptionDlg.m_dataSet2 == null)
                    {
                        strReason += "The script in right editor for server " + m_strServer2 + " does not return correct result.";
                        strReason += " Please check the script and try again!";
                    }
                    MessageBox.Show(strReason, "Error Detected");
                    CompareDatabaseOptionDlg.DisposeDataSets();
                    btnCompare.Enabled = true;
                    return;
                }

                // For servers A and B this gives "A and B" as the combined title; the diff-only
                // choice is passed to the diff dialog.
                string strServerCombined = m_strServer1 + " and " + m_strServer2;
                // The diff dialog is shown only when ProcessDataSetsComparison returns true.
                TableDiffDlg diffResultDlg = new TableDiffDlg(strServerCombined, m_strServer1, m_strServer2, checkBoxShowDiffOnly.Checked);
                // process data set comparison for server1 and server2
                if (diffResultDlg.ProcessDataSetsComparison(m_strServer1, nRecNum1, m_strServer2, nRecNum2))
                {
                    diffResultDlg.ShowDialog();
                }

            }catch(Exception ex){
                // Catches failures from setup, the wait, the record counts or the diff dialog.
                MessageBox.Show("Exception caught in btnCompare_Click. Reason=" + ex.Message);
            }
            // Reached after the catch block too, so a failed compare can be run again.
            btnCompare.Enabled = true;
            // disable old dataset
            CompareDatabaseOptionDlg.DisposeDataSets();
            return;
        }

        /// <summary>
        /// Copies the editors and options into the shared m_AppConfig so the next CompareDataDlg
        /// starts with them, then disposes the form without setting a DialogResult.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // save for last data 
            CompareDatabaseOptionDlg.m_AppConfig.strSQL1 = syntaxColoredEditor1.TextContent;
            CompareDatabaseOptionDlg.m_AppConfig.strSQL2 = syntaxColoredEditor2.TextContent;

            CompareDatabaseOptionDlg.m_AppConfig.bShowDetail = checkBoxShowDetail.Checked;
            CompareDatabaseOptionDlg.m_AppConfig.strOutputFile = textBoxOutFile.Text;

            CompareDatabaseOptionDlg.m_AppConfig.bShowDiffOnly = checkBoxShowDiffOnly.Checked;
            Dispose();
        }

        

        /// <summary>
        /// Runs on a thread-pool thread. It queries server 1 and then server 2 in turn, moving
        /// progress from 0 to 50 to 100. If the first query throws, the second is not run and
        /// m_dataSet2 stays null, so btnCompare_Click reports both editors.
        /// </summary>
        public void QueryTwoDatabases(object objProgress)
        {
            IProgressCallback progress = objProgress as IProgressCallback;
            progress.Begin(0, 100);
            try
            {

                progress.SetText("Query database " + m_strServer1 + "...");

                CompareDatabaseOptionDlg.m_dataSet1 = CompareDatabaseOptionDlg.m_accessData1.ExecuteSQLStatement(m_strSQL1);

                progress.StepTo(50);

                progress.SetText("Query database " + m_strServer2 + "...");

                CompareDatabaseOptionDlg.m_dataSet2 = CompareDatabaseOptionDlg.m_accessData2.ExecuteSQLStatement(m_strSQL2);

                progress.StepTo(100);

                // Signals the waiting handler before ending the progress window.
                m_AutoResetEvent.Set();
                progress.End();

            }
            catch (Exception ex)
            {

                // A ThreadAbortException gets no message; any other exception shows its text. Both
                // paths still set the event and end the progress window.
                if (ex.GetType() != typeof(ThreadAbortException))
                {
                    MessageBox.Show("Exception in Querying two databases using the specified SQL statement, Reason=" + ex.Message);
                }
                m_AutoResetEvent.Set();
                progress.End();
            }
        }

        /// <summary>
        /// Splits the client width evenly between the two editors, which take the height minus 125,
        /// and pins the lower controls to the bottom and right edges. At the designer's 800x405
        /// this gives editors of 400x280 and a button row at 280+8+24 = 312. It also gives the
        /// right Check Syntax button at 800-88-16 = 696, Copy at 696-88 = 608, and Close at
        /// 800-75-5 = 720 with a top of 405-23-6 = 376, all matching InitializeComponent.
        /// </summary>
        private void CompareDataDlg_SizeChanged(object sender, System.EventArgs e)
        {
            Size sizeClient = ClientSize;
            int nHeight = sizeClient.Height - 125;
            // Integer division: an odd width such as 801 gives 400, leaving the rightmost pixel
            // column uncovered.
            int nWidth = sizeClient.Width / 2;
            
            // resize labelServer2
            Size sizeLabelServer2 = labelServer2.Size;
            Rectangle rectLabelServer2 = new Rectangle(nWidth, 0,
                sizeLabelServer2.Width, sizeLabelServer2.Height);
            labelServer2.Bounds = rectLabelServer2;

            // sqlEditor 1
            Rectangle rect1 = new Rectangle(0,24,nWidth,nHeight);
            syntaxColoredEditor1.Bounds = rect1;

            // sqlEditor 2
            Rectangle rect2 = new Rectangle(nWidth, 24, nWidth, nHeight);
            syntaxColoredEditor2.Bounds = rect2;
            
            // resize and move button Check button 1 and button 2
            int nLeft = btnCheckSyntax1.Location.X;
            int nTop = nHeight+8+24;
            Size sizeObj = btnCheckSyntax1.Size;
            Rectangle rectObj  = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            btnCheckSyntax1.Bounds = rectObj;

            nLeft = btnCopy1.Location.X;
            sizeObj = btnCopy1.Size;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            btnCopy1.Bounds = rectObj;


            sizeObj = btnCheckSyntax2.Size;
            nLeft = sizeClient.Width - sizeObj.Width-16;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            btnCheckSyntax2.Bounds = rectObj;

            sizeObj = btnCopy2.Size;
            nLeft -= 88;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            btnCopy2.Bounds = rectObj;


            // show detail check box
            sizeObj = checkBoxShowDetail.Size;
            nLeft = checkBoxShowDetail.Location.X;
            // The bottom block hangs from the client height: the label at height-61, the Show
            // Detail box at height-61+8, Show Differences Only at height-61+24, and the text box
            // and browse button at height-45; at 405 these are 344, 352, 368 and 360.
            nTop = sizeClient.Height - 61+8;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            checkBoxShowDetail.Bounds = rectObj;

            sizeObj = checkBoxShowDiffOnly.Size;
            nLeft = checkBoxShowDiffOnly.Location.X;
            nTop = sizeClient.Height - 61+24;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            checkBoxShowDiffOnly.Bounds = rectObj;

            // show label 1
            sizeObj = label1.Size;
            nLeft = label1.Location.X;
            nTop = sizeClient.Height - 61;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            label1.Bounds = rectObj;

            // textboxOutput
            sizeObj = textBoxOutFile.Size;
            nLeft = textBoxOutFile.Location.X;
            nTop = sizeClient.Height - 45;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            textBoxOutFile.Bounds = rectObj;

            // show button browse
            sizeObj = btnBrowse.Size;
            nLeft = btnBrowse.Location.X;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            btnBrowse.Bounds = rectObj;

            // show close button
            sizeObj = btnClose.Size;
            nLeft = sizeClient.Width-sizeObj.Width-5;
            nTop = sizeClient.Height - sizeObj.Height - 6;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            btnClose.Bounds = rectObj;


            // show compare button
            sizeObj = btnCompare.Size;
            // Compare and Save As reuse the Close button's top. Their lefts are width-160 and
            // width-240, which give 640 and 560 at a width of 800.
            nLeft = sizeClient.Width-150-10;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            btnCompare.Bounds = rectObj;

            // save as button
            sizeObj = btnSaveAs.Size;
            nLeft = sizeClient.Width-150-75-15;
            rectObj = new Rectangle(nLeft, nTop, sizeObj.Width, sizeObj.Height);
            btnSaveAs.Bounds = rectObj;

        }

    }
}
