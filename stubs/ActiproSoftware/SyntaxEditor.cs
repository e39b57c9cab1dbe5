// Stand-in for the commercial SyntaxEditor control, which cannot be had here. It is written from
// the callers (ViewCodeDlg and SyntaxColoredEditor) and is built on a multiline WinForms text box:
// the text, selection, clipboard, undo and the line commands are real; syntax colouring, the
// indicator margin and view splits are drawn by the vendor's renderer and are not rebuilt.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
	/// <summary>
	/// Text editor control. Text is the whole document.
	/// </summary>
	public class SyntaxEditor : System.Windows.Forms.Control
	{
		// Created before the base constructor runs, so the Text override always has its box.
		private TextBox m_textBox = new TextBox();
		private Document m_document;
		private Caret m_caret;
		private IntelliPrompt m_intelliPrompt;
		private PrintSettings m_printSettings = new PrintSettings();
		private bool m_bBracketHighlightingVisible = false;
		private bool m_bLineNumberMarginVisible = false;
		private int m_nCharsInTab = 4;
		private ActiproSoftware.WinUICore.ViewSplitter.UIViewSplitterType m_splitterType;
		private byte[] m_languageDomain = null;

		// Undo and redo keep whole snapshots of the text and the selection.
		private Stack<Snapshot> m_undoStack = new Stack<Snapshot>();
		private Stack<Snapshot> m_redoStack = new Stack<Snapshot>();
		private string m_strLastText = "";
		private int m_nLastSelStart = 0;
		private int m_nLastSelLength = 0;
		private bool m_bInEdit = false;

		// Next line to print while a print job or preview runs.
		private int m_nPrintLine = 0;

		public event TriggerEventHandler Trigger;
		public event SelectionEventHandler SelectionChanged;
		public event IntelliPromptQuickInfoEventHandler IntelliPromptQuickInfoRequested;
		public event IndicatorMarginClickEventHandler IndicatorMarginClick;
		public event IncrementalSearchEventHandler IncrementalSearch;

		public SyntaxEditor()
		{
			m_document = new Document(this);
			m_caret = new Caret(this);
			m_intelliPrompt = new IntelliPrompt(this);

			m_textBox.Multiline = true;
			m_textBox.AcceptsReturn = true;
			m_textBox.AcceptsTab = true;
			m_textBox.WordWrap = false;
			m_textBox.HideSelection = false;
			m_textBox.ScrollBars = ScrollBars.Both;
			m_textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
			m_textBox.KeyUp += new KeyEventHandler(this.textBox_KeyUp);
			m_textBox.MouseUp += new MouseEventHandler(this.textBox_MouseUp);
			m_textBox.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress);
			m_textBox.Click += new EventHandler(this.textBox_Click);
			this.Controls.Add(m_textBox);

			m_printSettings.PrintDocument.BeginPrint += new PrintEventHandler(this.printDocument_BeginPrint);
			m_printSettings.PrintDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
		}

		#region Properties
		public override string Text
		{
			get
			{
				return m_textBox.Text;
			}
			set
			{
				// A new text is a new document: the undo history starts again.
				m_bInEdit = true;
				m_textBox.Text = value;
				m_bInEdit = false;
				m_undoStack.Clear();
				m_redoStack.Clear();
				m_strLastText = m_textBox.Text;
				CheckSelection();
			}
		}

		public bool ReadOnly
		{
			get
			{
				return m_textBox.ReadOnly;
			}
			set
			{
				m_textBox.ReadOnly = value;
			}
		}

		/// <summary>
		/// Kept for the callers; brackets are not highlighted by this stand-in.
		/// </summary>
		public bool BracketHighlightingVisible
		{
			get { return m_bBracketHighlightingVisible; }
			set { m_bBracketHighlightingVisible = value; }
		}

		/// <summary>
		/// Kept for the callers; this stand-in draws no margin.
		/// </summary>
		public bool LineNumberMarginVisible
		{
			get { return m_bLineNumberMarginVisible; }
			set { m_bLineNumberMarginVisible = value; }
		}

		public PrintSettings PrintSettings
		{
			get { return m_printSettings; }
		}

		public Document Document
		{
			get { return m_document; }
		}

		public Caret Caret
		{
			get { return m_caret; }
		}

		public IntelliPrompt IntelliPrompt
		{
			get { return m_intelliPrompt; }
		}

		public int CharsInTab
		{
			get { return m_nCharsInTab; }
		}

		/// <summary>
		/// Kept for the callers; the view is never split here.
		/// </summary>
		public ActiproSoftware.WinUICore.ViewSplitter.UIViewSplitterType SplitterType
		{
			get { return m_splitterType; }
			set { m_splitterType = value; }
		}

		internal TextBox TextBox
		{
			get { return m_textBox; }
		}

		// Mono's text box can report a selection that runs past the end of the text, so both
		// ends are kept inside it.
		internal int SelectionStart
		{
			get { return Math.Min(m_textBox.SelectionStart, m_textBox.Text.Length); }
		}

		internal int SelectionEnd
		{
			get { return Math.Min(m_textBox.SelectionStart + m_textBox.SelectionLength, m_textBox.Text.Length); }
		}
		#endregion

		#region Language, files and printing
		/// <summary>
		/// Reads the language definition from the stream. Colouring is not rebuilt, so the bytes
		/// are only kept. A null stream throws.
		/// </summary>
		public void LoadLanguageDomainFromBinary(Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			MemoryStream memory = new MemoryStream();
			stream.CopyTo(memory);
			m_languageDomain = memory.ToArray();
		}

		public void LoadFile(string strPath)
		{
			this.Text = File.ReadAllText(strPath);
		}

		/// <summary>
		/// Writes the text with the given line ends (Windows: CR LF).
		/// </summary>
		public void SaveFile(string strPath, LineEndStyle lineEndStyle)
		{
			File.WriteAllText(strPath, string.Join("\r\n", m_document.SplitLines()));
		}

		/// <summary>
		/// Writes the text as a plain HTML page, without colours.
		/// </summary>
		public void SaveFileAsHtml(string strPath, LineEndStyle lineEndStyle)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<html>\r\n<head><title>" + System.Net.WebUtility.HtmlEncode(m_printSettings.DocumentTitle) + "</title></head>\r\n<body>\r\n<pre>");
			sb.Append(System.Net.WebUtility.HtmlEncode(string.Join("\r\n", m_document.SplitLines())));
			sb.Append("</pre>\r\n</body>\r\n</html>\r\n");
			File.WriteAllText(strPath, sb.ToString());
		}

		/// <summary>
		/// Writes the text as plain RTF, without colours.
		/// </summary>
		public void SaveFileAsRtf(string strPath, LineEndStyle lineEndStyle)
		{
			StringBuilder sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fmodern " + this.Font.Name + ";}}\r\n\\f0 ");
			string[] lines = m_document.SplitLines();
			for (int i = 0; i < lines.Length; i++)
			{
				foreach (char c in lines[i])
				{
					if (c == '\\' || c == '{' || c == '}')
						sb.Append("\\" + c);
					else if (c == '\t')
						sb.Append("\\tab ");
					else if (c > 127)
						sb.Append("\\u" + (int)(short)c + "?");
					else
						sb.Append(c);
				}
				if (i < lines.Length - 1)
					sb.Append("\\par\r\n");
			}
			sb.Append("}\r\n");
			File.WriteAllText(strPath, sb.ToString());
		}

		/// <summary>
		/// Prints the text, after a print dialog when bShowDialog is true.
		/// </summary>
		public void Print(bool bShowDialog)
		{
			if (bShowDialog)
			{
				PrintDialog dialog = new PrintDialog();
				dialog.Document = m_printSettings.PrintDocument;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
			}
			m_printSettings.PrintDocument.Print();
		}

		public void PrintPreview()
		{
			PrintPreviewDialog dialog = new PrintPreviewDialog();
			dialog.Document = m_printSettings.PrintDocument;
			dialog.ShowDialog(this);
		}

		private void printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			m_nPrintLine = 0;
		}

		/// <summary>
		/// Each page has the document title, a rule, then as many lines as fit. Long lines are cut
		/// at the margin.
		/// </summary>
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			string[] lines = m_document.SplitLines();
			Rectangle bounds = e.MarginBounds;
			float y = bounds.Top;
			using (Font titleFont = new Font(this.Font, FontStyle.Bold))
			{
				e.Graphics.DrawString(m_printSettings.DocumentTitle, titleFont, Brushes.Black, bounds.Left, y);
				y += titleFont.GetHeight(e.Graphics);
			}
			e.Graphics.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);
			y += 4;

			float lineHeight = this.Font.GetHeight(e.Graphics);
			e.Graphics.SetClip(bounds);
			while (m_nPrintLine < lines.Length && y + lineHeight <= bounds.Bottom)
			{
				string strLine = lines[m_nPrintLine].Replace("\t", new string(' ', m_nCharsInTab));
				e.Graphics.DrawString(strLine, this.Font, Brushes.Black, bounds.Left, y);
				y += lineHeight;
				m_nPrintLine++;
			}
			e.HasMorePages = m_nPrintLine < lines.Length;
		}
		#endregion

		#region Editing shared by the document and its view
		/// <summary>
		/// Replaces nLength characters at nStart with strNew as one undo step, then selects
		/// nSelLength characters from nSelStart. Nothing changes while the editor is read-only.
		/// </summary>
		internal void ReplaceRange(int nStart, int nLength, string strNew, int nSelStart, int nSelLength)
		{
			if (m_textBox.ReadOnly)
				return;
			string strText = m_textBox.Text;
			PushSnapshot(m_undoStack, strText, m_textBox.SelectionStart, m_textBox.SelectionLength);
			m_redoStack.Clear();
			SetTextAndSelection(strText.Substring(0, nStart) + strNew + strText.Substring(nStart + nLength), nSelStart, nSelLength);
		}

		internal void SetSelection(int nStart, int nLength)
		{
			m_textBox.SelectionStart = nStart;
			m_textBox.SelectionLength = nLength;
			m_textBox.ScrollToCaret();
			CheckSelection();
		}

		internal void Undo()
		{
			if (m_textBox.ReadOnly || m_undoStack.Count == 0)
				return;
			PushSnapshot(m_redoStack, m_textBox.Text, m_textBox.SelectionStart, m_textBox.SelectionLength);
			RestoreSnapshot(m_undoStack.Pop());
		}

		internal void Redo()
		{
			if (m_textBox.ReadOnly || m_redoStack.Count == 0)
				return;
			PushSnapshot(m_undoStack, m_textBox.Text, m_textBox.SelectionStart, m_textBox.SelectionLength);
			RestoreSnapshot(m_redoStack.Pop());
		}

		private class Snapshot
		{
			public string strText;
			public int nSelStart;
			public int nSelLength;
		}

		private void PushSnapshot(Stack<Snapshot> stack, string strText, int nSelStart, int nSelLength)
		{
			Snapshot snapshot = new Snapshot();
			snapshot.strText = strText;
			snapshot.nSelStart = nSelStart;
			snapshot.nSelLength = nSelLength;
			stack.Push(snapshot);
		}

		private void RestoreSnapshot(Snapshot snapshot)
		{
			SetTextAndSelection(snapshot.strText, snapshot.nSelStart, snapshot.nSelLength);
		}

		private void SetTextAndSelection(string strText, int nSelStart, int nSelLength)
		{
			m_bInEdit = true;
			m_textBox.Text = strText;
			m_bInEdit = false;
			m_strLastText = strText;
			nSelStart = Math.Min(nSelStart, strText.Length);
			SetSelection(nSelStart, Math.Min(nSelLength, strText.Length - nSelStart));
		}
		#endregion

		#region Text box events
		/// <summary>
		/// A change typed into the box becomes one undo step, holding the text before it.
		/// </summary>
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			if (!m_bInEdit && m_textBox.Text != m_strLastText)
			{
				PushSnapshot(m_undoStack, m_strLastText, m_nLastSelStart, m_nLastSelLength);
				m_redoStack.Clear();
				m_strLastText = m_textBox.Text;
			}
			CheckSelection();
		}

		private void textBox_KeyUp(object sender, KeyEventArgs e)
		{
			CheckSelection();
		}

		private void textBox_MouseUp(object sender, MouseEventArgs e)
		{
			CheckSelection();
		}

		private void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		private void textBox_Click(object sender, EventArgs e)
		{
			OnClick(e);
		}

		/// <summary>
		/// Raises SelectionChanged when the caret or the selection has moved since the last check.
		/// </summary>
		private void CheckSelection()
		{
			if (m_textBox.SelectionStart == m_nLastSelStart && m_textBox.SelectionLength == m_nLastSelLength)
				return;
			m_nLastSelStart = m_textBox.SelectionStart;
			m_nLastSelLength = m_textBox.SelectionLength;
			if (SelectionChanged != null)
				SelectionChanged(this, new SelectionEventArgs());
		}

		/// <summary>
		/// The box shows the editor's context menu.
		/// </summary>
		protected override void OnContextMenuChanged(EventArgs e)
		{
			m_textBox.ContextMenu = this.ContextMenu;
			base.OnContextMenuChanged(e);
		}

		/// <summary>
		/// The box fills the editor. Its bounds are set here rather than by docking: Mono keeps a
		/// docked multiline box at its first height once its window is made.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			m_textBox.Bounds = this.ClientRectangle;
			base.OnLayout(levent);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_textBox.Focus();
		}
		#endregion
	}
}
