using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SQLDBCompareCmd;

namespace SQLDBCompare
{
	/// <summary>
	/// Shows the data difference of two queries: the rows of both results are turned into strings,
	/// paired in order and written as the command-line program's HTML report, with the totals on
	/// the status bar.
	/// </summary>
	public class TableDiffDlg : System.Windows.Forms.Form
	{
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.StatusBar statusBarDiff;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string m_strTable1 = "";
		private string m_strTable2 = "";
		private bool m_bShowDiffOnly = false;
		private string m_strReportFile = "";

		public TableDiffDlg(string strTitle, string strTable1Name, string strTable2Name)
			: this(strTitle, strTable1Name, strTable2Name, false)
		{
		}

		/// <summary>
		/// With bShowDiffOnly the report lists the differing rows only.
		/// </summary>
		public TableDiffDlg(string strTitle, string strTable1Name, string strTable2Name, bool bShowDiffOnly)
		{
			InitializeComponent();
			m_strTable1 = strTable1Name;
			m_strTable2 = strTable2Name;
			m_bShowDiffOnly = bShowDiffOnly;
			m_strReportFile = CompareDatabaseOptionDlg.strLocalTempWorkingFolder + "TableDiff.html";
			this.Text = "Data Difference of " + strTitle;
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
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.statusBarDiff = new System.Windows.Forms.StatusBar();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.SuspendLayout();
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Size = new System.Drawing.Size(792, 451);
			this.axWebBrowser1.TabIndex = 0;
			// 
			// statusBarDiff
			// 
			this.statusBarDiff.Location = new System.Drawing.Point(0, 451);
			this.statusBarDiff.Name = "statusBarDiff";
			this.statusBarDiff.Size = new System.Drawing.Size(792, 22);
			this.statusBarDiff.TabIndex = 1;
			// 
			// TableDiffDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 473);
			this.Controls.Add(this.axWebBrowser1);
			this.Controls.Add(this.statusBarDiff);
			this.Name = "TableDiffDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TableDiffDlg";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closed += new System.EventHandler(this.TableDiffDlg_Closed);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs each script on its own side's database, as the main window is connected, and
		/// compares the results. False means nothing is to be shown; the reason has been given.
		/// </summary>
		public bool SendQueryStrings(string strTable1, string strServer1, string strSQL1,
			string strTable2, string strServer2, string strSQL2)
		{
			Cursor.Current = Cursors.WaitCursor;
			DataSet dataSet1 = QueryDatabase(CompareDatabaseOptionDlg.GetSQLServer1Config(), strSQL1);
			DataSet dataSet2 = QueryDatabase(CompareDatabaseOptionDlg.GetSQLServer2Config(), strSQL2);
			Cursor.Current = Cursors.Default;
			if (dataSet1 == null || dataSet2 == null)
			{
				MessageBox.Show("The querying result(s) is (are) null.  Please check the defined SQL statements!", "Error");
				return false;
			}
			return CompareDataSets("Table1: " + strTable1 + " (on " + strServer1 + ")", dataSet1,
				"Table2: " + strTable2 + " (on " + strServer2 + ")", dataSet2);
		}

		/// <summary>
		/// Compares the two result sets already read into CompareDatabaseOptionDlg.m_dataSet1/2.
		/// </summary>
		public bool ProcessDataSetsComparison(string strServer1, int nRecNum1, string strServer2, int nRecNum2)
		{
			return CompareDataSets("First query on " + strServer1 + " (" + nRecNum1.ToString() + " records)", CompareDatabaseOptionDlg.m_dataSet1,
				"Second query on " + strServer2 + " (" + nRecNum2.ToString() + " records)", CompareDatabaseOptionDlg.m_dataSet2);
		}

		private static DataSet QueryDatabase(SQLServerConfig sqlConfig, string strSQL)
		{
			StaticData accessData = new StaticData(sqlConfig.strServerName, sqlConfig.strUserName,
				sqlConfig.strPassword, sqlConfig.strDatabase, sqlConfig.bUseWindowsAuthenticate);
			return accessData.ExecuteSQLStatement(strSQL);
		}

		/// <summary>
		/// The rows go through the command-line program's own preparation and report, so both
		/// programs pair rows the same way.
		/// </summary>
		private bool CompareDataSets(string strLabel1, DataSet dataSet1, string strLabel2, DataSet dataSet2)
		{
			SQLDBCompareCmdMain.m_cmpArrayList1.Clear();
			SQLDBCompareCmdMain.m_cmpArrayList2.Clear();
			SQLDBCompareCmdMain.PrepareComparingData(m_strTable1, SQLDBCompareCmdMain.m_cmpArrayList1, dataSet1);
			SQLDBCompareCmdMain.PrepareComparingData(m_strTable2, SQLDBCompareCmdMain.m_cmpArrayList2, dataSet2);
			if (SQLDBCompareCmdMain.m_cmpArrayList1.Count == 0 && SQLDBCompareCmdMain.m_cmpArrayList2.Count == 0)
			{
				MessageBox.Show("Both tables do not have any records.", "Information");
				return false;
			}

			if (Directory.Exists(CompareDatabaseOptionDlg.strLocalTempWorkingFolder) == false)
			{
				Directory.CreateDirectory(CompareDatabaseOptionDlg.strLocalTempWorkingFolder);
			}
			DetailReport detailReport = new DetailReport(m_strReportFile, m_bShowDiffOnly, "Data Comparing Result");
			CompareResults cmpResults;
			try
			{
				cmpResults = detailReport.ExportReport(strLabel1, strLabel2);
			}
			catch (Exception ex)
			{
				MessageBox.Show("The comparing result cannot be written to " + m_strReportFile + ". Reason=" + ex.Message, "Error");
				return false;
			}

			statusBarDiff.Text = "Total Difference: Added=" + cmpResults.nAdded.ToString() + "  Changed="
				+ cmpResults.nChanged.ToString() + "  Removed=" + cmpResults.nRemoved.ToString()
				+ "    Records: " + SQLDBCompareCmdMain.m_cmpArrayList1.Count.ToString()
				+ " / " + SQLDBCompareCmdMain.m_cmpArrayList2.Count.ToString();
			object flags = null, targetFrameName = null, postData = null, headers = null;
			axWebBrowser1.Navigate(m_strReportFile, ref flags, ref targetFrameName, ref postData, ref headers);
			return true;
		}

		/// <summary>
		/// The report is written anew for every comparison, so it goes when the window closes.
		/// </summary>
		private void TableDiffDlg_Closed(object sender, System.EventArgs e)
		{
			if (File.Exists(m_strReportFile))
			{
				File.Delete(m_strReportFile);
			}
		}
	}
}
