using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SQLDBCompare
{
	/// <summary>
	/// Asks the user to register this copy. Registering sets the DWORD value Registered to 1 under
	/// HKCU\SOFTWARE\ElteBex\SQLDBCompare, which the main window reads to stop asking.
	/// </summary>
	public class Register : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelProductCode;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Button btnLater;

		private System.ComponentModel.Container components = null;

		public Register(string strProductCode)
		{
			InitializeComponent();
			labelProductCode.Text = "Product Code: " + strProductCode;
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
			this.label1 = new System.Windows.Forms.Label();
			this.labelProductCode = new System.Windows.Forms.Label();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnLater = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(368, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Thank you for using SQLDBCompare! Please register your copy of the product.";
			// 
			// labelProductCode
			// 
			this.labelProductCode.Location = new System.Drawing.Point(16, 56);
			this.labelProductCode.Name = "labelProductCode";
			this.labelProductCode.Size = new System.Drawing.Size(368, 16);
			this.labelProductCode.TabIndex = 1;
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(112, 88);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.TabIndex = 2;
			this.btnRegister.Text = "Register";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnLater
			// 
			this.btnLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnLater.Location = new System.Drawing.Point(208, 88);
			this.btnLater.Name = "btnLater";
			this.btnLater.TabIndex = 3;
			this.btnLater.Text = "Later";
			// 
			// Register
			// 
			this.AcceptButton = this.btnRegister;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnLater;
			this.ClientSize = new System.Drawing.Size(400, 125);
			this.Controls.Add(this.btnLater);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.labelProductCode);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Register";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Product Register";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// CreateSubKey opens the product key or creates it. A failed write is reported and the
		/// dialog stays open.
		/// </summary>
		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			try
			{
				RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\ElteBex\\SQLDBCompare");
				key.SetValue("Registered", 1);
				key.Close();
			}
			catch (System.Exception ee)
			{
				MessageBox.Show(this, "Register the product failed! Reason " + ee.Message, "Failed", MessageBoxButtons.OK);
				return;
			}
			MessageBox.Show(this, "The product has been registered. Thank You!", "Information", MessageBoxButtons.OK);
			this.DialogResult = DialogResult.OK;
		}
	}
}
