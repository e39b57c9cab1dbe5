using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SQLDBCompare
{
	/// <summary>
	/// Tells the user the state of the license. Close returns DialogResult.Yes, with which a
	/// compare gives up quietly; Continue (or closing the window) returns No, with which a trial
	/// compare goes on and an invalid license gets the caller's warning. At start both open the
	/// program.
	/// </summary>
	public class LicenseInfoDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnContinue;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The status values are the LicenseKeyStatus codes. For a trial (1) the message is the
		/// number of days left; otherwise it is the validator's own text, shown below the status.
		/// Status 3 with no message is the first run, when no license key is stored yet.
		/// </summary>
		public LicenseInfoDlg(int nVersionStatus, string strLicenseInfoMsg)
		{
			InitializeComponent();

			if (nVersionStatus == 1)
			{
				labelStatus.Text = "Thank for using this trial software, you have " + strLicenseInfoMsg + " days left for free evaluation!";
				strLicenseInfoMsg = "";
			}
			else if (nVersionStatus == 3 && strLicenseInfoMsg.Length == 0)
			{
				labelStatus.Text = "There is no license for this product on this computer yet!";
			}
			else if (nVersionStatus == 3)
			{
				labelStatus.Text = "The License for using the product is expired!";
			}
			else if (nVersionStatus == 4 || nVersionStatus == 5)
			{
				labelStatus.Text = "The license for using the product is not valid!";
			}
			else
			{
				labelStatus.Text = "There are some problems with the license for using the product!";
			}
			labelInfo.Text = strLicenseInfoMsg;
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
			this.labelStatus = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.labelHint = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnContinue = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelStatus
			// 
			this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelStatus.Location = new System.Drawing.Point(16, 16);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(368, 32);
			this.labelStatus.TabIndex = 0;
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(16, 56);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(368, 32);
			this.labelInfo.TabIndex = 1;
			// 
			// labelHint
			// 
			this.labelHint.Location = new System.Drawing.Point(16, 96);
			this.labelHint.Name = "labelHint";
			this.labelHint.Size = new System.Drawing.Size(368, 56);
			this.labelHint.TabIndex = 2;
			this.labelHint.Text = "A license key can be entered through View > License. At start, either button opens the program. Before a compare, Close cancels it; Continue compares on a trial license, or else says why you can't continue.";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnClose.Location = new System.Drawing.Point(112, 168);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			// 
			// btnContinue
			// 
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnContinue.Location = new System.Drawing.Point(208, 168);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.TabIndex = 4;
			this.btnContinue.Text = "Continue";
			// 
			// LicenseInfoDlg
			// 
			this.AcceptButton = this.btnContinue;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnContinue;
			this.ClientSize = new System.Drawing.Size(400, 205);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.labelHint);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.labelStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseInfoDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SQLDBCompare License";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
