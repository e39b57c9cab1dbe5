using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SQLDBCompare
{
	/// <summary>
	/// View > Synchronize Logging: turns the synchronize log on or off and names its file. The
	/// choice is kept under HKCU\SOFTWARE\ElteBex\SQLDBCompare (SyncLogEnabled, SyncLogFile), so
	/// the synchronize dialog reads it through the static methods without an instance.
	/// </summary>
	public class LoggConfigDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox checkBoxEnableLog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxLogFile;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.Container components = null;
		private static string m_strRegistryPath = "SOFTWARE\\ElteBex\\SQLDBCompare";

		public LoggConfigDlg()
		{
			InitializeComponent();
			checkBoxEnableLog.Checked = IsLoggingEnabled();
			textBoxLogFile.Text = GetLogFileName();
		}

		/// <summary>
		/// Off until the user turns it on.
		/// </summary>
		public static bool IsLoggingEnabled()
		{
			int nValue = 0;
			try
			{
				RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(m_strRegistryPath);
				nValue = (int)key.GetValue("SyncLogEnabled");
				key.Close();
			}
			catch (System.Exception)
			{
				nValue = 0;
			}
			return nValue > 0;
		}

		/// <summary>
		/// A bare file name, since TextLogging puts it in the program's folder; "SyncLog.Txt"
		/// until another is saved.
		/// </summary>
		public static string GetLogFileName()
		{
			string strFileName = null;
			RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(m_strRegistryPath);
			if (key != null)
			{
				strFileName = key.GetValue("SyncLogFile") as string;
				key.Close();
			}
			if (strFileName == null || strFileName.Length == 0)
			{
				strFileName = "SyncLog.Txt";
			}
			return strFileName;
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
			this.checkBoxEnableLog = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxLogFile = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBoxEnableLog
			// 
			this.checkBoxEnableLog.Location = new System.Drawing.Point(16, 16);
			this.checkBoxEnableLog.Name = "checkBoxEnableLog";
			this.checkBoxEnableLog.Size = new System.Drawing.Size(328, 16);
			this.checkBoxEnableLog.TabIndex = 0;
			this.checkBoxEnableLog.Text = "Log the synchronize results";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Log File Name (in the program folder):";
			// 
			// textBoxLogFile
			// 
			this.textBoxLogFile.Location = new System.Drawing.Point(16, 64);
			this.textBoxLogFile.Name = "textBoxLogFile";
			this.textBoxLogFile.Size = new System.Drawing.Size(328, 20);
			this.textBoxLogFile.TabIndex = 2;
			this.textBoxLogFile.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(96, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// LoggConfigDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 141);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.textBoxLogFile);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxEnableLog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoggConfigDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Synchronize Logging";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The name must be a bare file name: no folder, no drive. CreateSubKey opens the product
		/// key or creates it.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string strFileName = textBoxLogFile.Text.Trim();
			if (strFileName.Length == 0 || strFileName.IndexOfAny(new char[] {'\\', '/', ':'}) >= 0)
			{
				MessageBox.Show(this, "Please enter a log file name without a folder!", "Warning", MessageBoxButtons.OK);
				return;
			}

			try
			{
				RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(m_strRegistryPath);
				key.SetValue("SyncLogEnabled", checkBoxEnableLog.Checked ? 1 : 0);
				key.SetValue("SyncLogFile", strFileName);
				key.Close();
			}
			catch (System.Exception ee)
			{
				MessageBox.Show(this, "Save the logging option failed! Reason " + ee.Message, "Failed", MessageBoxButtons.OK);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
