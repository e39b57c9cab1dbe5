/*
 * A dialog shows text in a read-only syntax editor with line numbers and lets the user print,
 * preview or close it. Callers set the content through ViewString and may call
 * ColorSyntaxContent(true) to load an embedded SQL language definition for highlighting. On resize
 * or move, the buttons are laid out again along the bottom edge and the editor stretches above
 * them.
 */
using System;
using System.Security;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using ActiproSoftware.SyntaxEditor;

namespace BestCommonObj
{
	public class ViewCodeDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnPrint;
		private ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor1;
		private System.Windows.Forms.Button btnPrintPreview;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ViewCodeDlg()
		{
			InitializeComponent();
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

		/// <summary>
		/// Sets the window title, the editor text and the print title together, and makes the
		/// editor read-only on every call.
		/// </summary>
		public void ViewString(string strTitle, string strView)
		{
			this.Text = "View " + strTitle;
			syntaxEditor1.Text = strView;
			syntaxEditor1.ReadOnly = true;
			syntaxEditor1.PrintSettings.DocumentTitle = strTitle;
		}

		/// <summary>
		/// Passing false changes nothing; any exception while loading the embedded language is
		/// shown in a message box rather than thrown.
		/// </summary>
		public void ColorSyntaxContent(bool bColorSyntax)
		{
			if (bColorSyntax)
			{
				try
				{
					Assembly currentAssembly = Assembly.GetExecutingAssembly();
					Stream resourceStreamSQL = currentAssembly.GetManifestResourceStream("BestCommonObj.ActiproSoftware.SQL.language");

					syntaxEditor1.LoadLanguageDomainFromBinary(resourceStreamSQL);
					resourceStreamSQL.Close();
				}
				catch (Exception e)
				{
					MessageBox.Show(this, "Exception in ColorSytaxContent. Reason=" + e.Message, "Error");
				}
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.syntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
			this.btnPrintPreview = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(440, 384);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(96, 384);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(80, 23);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// syntaxEditor1
			// 
			this.syntaxEditor1.AllowDrop = true;
			this.syntaxEditor1.BracketHighlightingVisible = true;
			this.syntaxEditor1.Font = new System.Drawing.Font("Courier New", 10F);
			this.syntaxEditor1.LineNumberMarginVisible = true;
			this.syntaxEditor1.Location = new System.Drawing.Point(0, 0);
			this.syntaxEditor1.Name = "syntaxEditor1";
			this.syntaxEditor1.Size = new System.Drawing.Size(672, 376);
			this.syntaxEditor1.TabIndex = 3;
			// 
			// btnPrintPreview
			// 
			this.btnPrintPreview.Location = new System.Drawing.Point(16, 384);
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Size = new System.Drawing.Size(80, 23);
			this.btnPrintPreview.TabIndex = 4;
			this.btnPrintPreview.Text = "Print Preview";
			this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
			// 
			// ViewCodeDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 413);
			this.Controls.Add(this.btnPrintPreview);
			this.Controls.Add(this.syntaxEditor1);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnClose);
			this.Name = "ViewCodeDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ViewCodeDlg";
			this.Resize += new System.EventHandler(this.ViewCodeDlg_Resize);
			this.LocationChanged += new System.EventHandler(this.ViewCodeDlg_LocationChanged);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Disposing closes the dialog and releases it, rather than only hiding it.
			this.Dispose();		
		}

		private void ViewCodeDlg_Resize(object sender, System.EventArgs e)
		{
			Size formSize = this.ClientSize;
			Point formLocation = this.Location;
			// Each button keeps its X position and size but moves so its bottom sits 15 pixels
			// above the client bottom; at client height 413, a 23-pixel button gets Y = 413 - 23 -
			// 15 = 375.
			int NUMPIXELS_GAP = 15;
			Rectangle newBounds;

			// Derive some sizes
			Point previewLocation = this.btnPrintPreview.Location;
			Size previewSize = this.btnPrintPreview.Size;
			newBounds = new Rectangle(previewLocation.X, formSize.Height-previewSize.Height-NUMPIXELS_GAP, 
				previewSize.Width, previewSize.Height);
			this.btnPrintPreview.Bounds = newBounds;

			Point printLocation = this.btnPrint.Location;
			Size printSize = this.btnPrint.Size;
			newBounds = new Rectangle(printLocation.X, formSize.Height-printSize.Height-NUMPIXELS_GAP, 
				printSize.Width, printSize.Height);
			this.btnPrint.Bounds = newBounds;

			Point closeLocation = this.btnClose.Location;
			Size closeSize = this.btnClose.Size;
			newBounds = new Rectangle(closeLocation.X, formSize.Height-closeSize.Height-NUMPIXELS_GAP, 
				closeSize.Width, closeSize.Height);
			this.btnClose.Bounds = newBounds;

			// This relies on Close already having moved: with Close at Y 375, the editor spans the
			// full width and is 360 pixels high.
			newBounds = new Rectangle(0, 0, formSize.Width, this.btnClose.Location.Y-NUMPIXELS_GAP);
			this.syntaxEditor1.Bounds = newBounds;

		}
		private void ViewCodeDlg_LocationChanged(object sender, System.EventArgs e)
		{
			// Moving the form reuses the same layout as resizing.
			this.ViewCodeDlg_Resize(sender, e);
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			this.syntaxEditor1.Print(true);	
		}

		private void btnPrintPreview_Click(object sender, System.EventArgs e)
		{
			this.syntaxEditor1.PrintPreview();	
		}
	}
}
