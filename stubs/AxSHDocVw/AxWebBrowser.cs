// Stand-in for the Internet Explorer browser control, which cannot be had here. It renders
// nothing: Navigate loads the page at a file path or file: URL and shows its text, read-only.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxSHDocVw
{
	/// <summary>
	/// A Panel, not a plain Control: under Mono a text box docked in a plain Control keeps the
	/// height of one line.
	/// </summary>
	public class AxWebBrowser : System.Windows.Forms.Panel, ISupportInitialize
	{
		private TextBox m_textBox = new TextBox();
		private AxHost.State m_ocxState = null;

		public AxWebBrowser()
		{
			m_textBox.Multiline = true;
			m_textBox.ReadOnly = true;
			m_textBox.WordWrap = false;
			m_textBox.ScrollBars = ScrollBars.Both;
			m_textBox.Dock = DockStyle.Fill;
			this.Controls.Add(m_textBox);
		}

		/// <summary>
		/// The saved state of the control; it may be null and is only kept.
		/// </summary>
		public AxHost.State OcxState
		{
			get { return m_ocxState; }
			set { m_ocxState = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Shows the text of the page at URL. The other arguments are not used. A page that cannot
		/// be read is reported in place of the page, as the browser does.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string strPath = URL;
			if (URL.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
				strPath = new Uri(URL).LocalPath;
			try
			{
				m_textBox.Text = File.ReadAllText(strPath);
			}
			catch (Exception e)
			{
				m_textBox.Text = "The page cannot be displayed: " + URL + "\r\n" + e.Message;
			}
		}
	}
}
