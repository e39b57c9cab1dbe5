using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BestCommonObj
{
	/// <summary>
	/// Modal progress window driven through IProgressCallback by a worker thread while the UI
	/// thread waits in ShowDialog. End closes it.
	/// </summary>
	public class ProgressWindow : System.Windows.Forms.Form, IProgressCallback
	{
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.ProgressBar progressBar;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// The worker usually starts before ShowDialog, so its first calls can come before the
		// window is shown. They are kept here and run, in order, once it is.
		private List<MethodInvoker> m_pendingCalls = new List<MethodInvoker>();
		private bool m_bShown = false;

		public ProgressWindow()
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelText = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(16, 16);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(360, 32);
			this.labelText.TabIndex = 0;
			this.labelText.Text = "Please wait...";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(16, 56);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(360, 23);
			this.progressBar.TabIndex = 1;
			// 
			// ProgressWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 97);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.Shown += new System.EventHandler(this.ProgressWindow_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs the calls that came before the window was shown; later calls go straight to the UI
		/// thread.
		/// </summary>
		private void ProgressWindow_Shown(object sender, System.EventArgs e)
		{
			MethodInvoker[] pendingCalls;
			lock (m_pendingCalls)
			{
				m_bShown = true;
				pendingCalls = m_pendingCalls.ToArray();
				m_pendingCalls.Clear();
			}
			foreach (MethodInvoker call in pendingCalls)
			{
				call();
			}
		}

		/// <summary>
		/// Runs the call on the UI thread, or keeps it until the window is shown.
		/// </summary>
		private void RunOnUIThread(MethodInvoker call)
		{
			lock (m_pendingCalls)
			{
				if (!m_bShown)
				{
					m_pendingCalls.Add(call);
					return;
				}
			}
			// A window the user has already closed takes no more calls.
			if (this.IsHandleCreated)
				this.BeginInvoke(call);
		}

		#region IProgressCallback
		public void Begin(int minimum, int maximum)
		{
			RunOnUIThread(delegate
			{
				progressBar.Minimum = minimum;
				progressBar.Maximum = maximum;
				progressBar.Value = minimum;
			});
		}

		public void SetText(string text)
		{
			RunOnUIThread(delegate { labelText.Text = text; });
		}

		public void SetTitle(string strTitle)
		{
			RunOnUIThread(delegate { this.Text = strTitle; });
		}

		public void StepTo(int val)
		{
			RunOnUIThread(delegate { progressBar.Value = val; });
		}

		public void Increment(int val)
		{
			RunOnUIThread(delegate { progressBar.Increment(val); });
		}

		/// <summary>
		/// Closes the window, which ends the ShowDialog that waits on it.
		/// </summary>
		public void End()
		{
			RunOnUIThread(delegate { this.Close(); });
		}
		#endregion
	}
}
