/*
 * A maximized window shows a difference page. The constructor passes a URL into the component
 * setup, which builds a web browser control that fills the form and navigates it to that URL as
 * its last step. Below the browser, a status bar holds three owner-drawn panels. The draw handler
 * paints those panels as a colour legend for deleted, changed and added lines.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AxSHDocVw;

namespace BestCommonObj
{
	public class ShowDiffDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusBar statusBarDiff;
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.StatusBarPanel deletedLine;
		private System.Windows.Forms.StatusBarPanel changedLine;
		private System.Windows.Forms.StatusBarPanel insertLine;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The title is set after InitializeComponent, because that method leaves the form text as
		/// its designer name.
		/// </summary>
		public ShowDiffDlg(string strTitle, string strURL)
		{
			InitializeComponent(strURL);
			this.Text = "Show Difference of " + strTitle;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(string strURL)
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ShowDiffDlg));
			this.statusBarDiff = new System.Windows.Forms.StatusBar();
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.deletedLine = new System.Windows.Forms.StatusBarPanel();
			this.changedLine = new System.Windows.Forms.StatusBarPanel();
			this.insertLine = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deletedLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.changedLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insertLine)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBarDiff
			// 
			this.statusBarDiff.Location = new System.Drawing.Point(0, 295);
			this.statusBarDiff.Name = "statusBarDiff";
			this.statusBarDiff.Size = new System.Drawing.Size(592, 22);
			this.statusBarDiff.TabIndex = 0;
			this.statusBarDiff.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBarDiff_DrawItem);
			this.statusBarDiff.ShowPanels = true;
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(592, 295);
			this.axWebBrowser1.TabIndex = 1;
			// 
			// deletedLine
			// 
			this.deletedLine.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.deletedLine.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.deletedLine.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			// 
			// changedLine
			// 
			this.changedLine.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.changedLine.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.changedLine.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			// 
			// insertLine
			// 
			this.insertLine.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.insertLine.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.insertLine.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			// 
			// statusBarDiff
			// 
			this.statusBarDiff.Panels.Add(this.deletedLine);
			this.statusBarDiff.Panels.Add(this.changedLine);
			this.statusBarDiff.Panels.Add(this.insertLine);
			// 
			// ShowDiffDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 317);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.axWebBrowser1,
																		  this.statusBarDiff});
			this.Name = "ShowDiffDlg";
			this.Text = "ShowDiffDlg";
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deletedLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.changedLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertLine)).EndInit();
			this.ResumeLayout(false);

			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			object flags = null, targetFrameName = null, postData = null, headers = null;
			axWebBrowser1.Navigate(strURL, ref flags, ref targetFrameName , ref postData , ref headers);
		}
		#endregion

		/// <summary>
		/// Runs once for each owner-drawn panel. The panel is matched against the three panel
		/// fields and filled with that field's legend colour, with black text on top; for example,
		/// deletedLine gets RGB (255,187,187) and the label " Deleted Lines ".
		/// </summary>
		private void statusBarDiff_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{
			Rectangle r = sbdevent.Bounds;
			Brush fontBrush = new SolidBrush(Color.Black);
			Font font = new Font("Microsoft Sans Serif", 8.25f);

			if (sbdevent.Panel.Equals(deletedLine))
			{
				Color color = Color.FromArgb(255, 187, 187);
				Brush brush = new SolidBrush(color);

				sbdevent.Graphics.FillRectangle(brush, r);
				sbdevent.Graphics.DrawString(" Deleted Lines ", font, fontBrush, r );
				brush.Dispose();
			}
			if (sbdevent.Panel.Equals(changedLine))
			{
				Color color = Color.FromArgb(255, 255, 187);
				Brush brush = new SolidBrush(color);

				sbdevent.Graphics.FillRectangle(brush, r);
				sbdevent.Graphics.DrawString(" Changed Lines ", font, fontBrush, r );
				brush.Dispose();
			}

			if (sbdevent.Panel.Equals(insertLine))
			{
				Color color = Color.FromArgb(187, 255, 187);
				Brush brush = new SolidBrush(color);

				sbdevent.Graphics.FillRectangle(brush, r);
				sbdevent.Graphics.DrawString(" Added Lines ", font, fontBrush, r );
				brush.Dispose();
			}
			// The text brush and font are shared by all three branches, so they are released only
			// after every check.
			fontBrush.Dispose();
			font.Dispose();
		}
	}

}
