using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace SQLDBCompare
{
	/// <summary>
	/// Help > About: product name, version of this assembly and copyright.
	/// </summary>
	public class about : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Button btnOK;

		private System.ComponentModel.Container components = null;

		public about()
		{
			// Has to run first, because labelVersion is created here.
			InitializeComponent();

			// Shown as the command-line program shows its own: version 2.1.0 is V2.1.000.0.
			Version ver = Assembly.GetExecutingAssembly().GetName().Version;
			labelVersion.Text = "Version V" + Convert.ToString(ver.Major)
				+ "." + ver.Minor.ToString("D1")
				+ "." + ver.Build.ToString("D3") + ".0";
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
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.labelProduct.Location = new System.Drawing.Point(16, 16);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(428, 24);
			this.labelProduct.TabIndex = 0;
			this.labelProduct.Text = "SQLDBCompare";
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(16, 48);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(428, 16);
			this.labelVersion.TabIndex = 1;
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(16, 72);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(428, 64);
			this.labelCopyright.TabIndex = 2;
			this.labelCopyright.Text = "Copyright (c) 2003-2005 Best AlriRen, Inc.  All rights Reserved!\r\nFor more information, please visit: http://www.eltebex.example";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(192, 144);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			// 
			// about
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(460, 181);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "about";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About SQLDBCompare";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
