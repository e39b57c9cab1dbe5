using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SQLDBCompare
{
	/// <summary>
	/// Asks whether the tables to synchronize are copied as structure only or with their data.
	/// Copying the data replaces the destination rows with the source rows.
	/// </summary>
	public class CopyTableOptionDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioBtnStructure;
		private System.Windows.Forms.RadioButton radioBtnData;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The choice, read by the caller after OK.
		/// </summary>
		public bool m_bCopyTableStructOnly = true;

		/// <summary>
		/// The argument is the choice shown at first.
		/// </summary>
		public CopyTableOptionDlg(bool bCopyTableStructOnly)
		{
			InitializeComponent();
			m_bCopyTableStructOnly = bCopyTableStructOnly;
			radioBtnStructure.Checked = bCopyTableStructOnly;
			radioBtnData.Checked = !bCopyTableStructOnly;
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioBtnStructure = new System.Windows.Forms.RadioButton();
			this.radioBtnData = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioBtnData);
			this.groupBox1.Controls.Add(this.radioBtnStructure);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(328, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Copy the tables";
			// 
			// radioBtnStructure
			// 
						this.radioBtnStructure.Location = new System.Drawing.Point(16, 24);
			this.radioBtnStructure.Name = "radioBtnStructure";
			this.radioBtnStructure.Size = new System.Drawing.Size(296, 20);
			this.radioBtnStructure.TabIndex = 0;
			this.radioBtnStructure.Text = "Structure Only";
			// 
			// radioBtnData
			// 
			this.radioBtnData.Location = new System.Drawing.Point(16, 48);
			this.radioBtnData.Name = "radioBtnData";
			this.radioBtnData.Size = new System.Drawing.Size(296, 20);
			this.radioBtnData.TabIndex = 1;
			this.radioBtnData.Text = "Structure and Data (replaces the destination rows)";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(88, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(184, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// CopyTableOptionDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 141);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CopyTableOptionDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Copy Table Option";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			m_bCopyTableStructOnly = radioBtnStructure.Checked;
			this.DialogResult = DialogResult.OK;
		}
	}
}
