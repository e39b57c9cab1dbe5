// Stand-in for the SyntaxEditor's document model (document, lines, bookmarks, view commands,
// caret, undo), written from the callers and working on the text of the stand-in's text box.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
	/// <summary>
	/// The text of a SyntaxEditor, seen as lines.
	/// </summary>
	public class Document
	{
		private SyntaxEditor m_editor;
		private EditorView m_currentView;
		private FindReplace m_findReplace = new FindReplace();
		private UndoRedo m_undoRedo;
		// Bookmarks and other line indicators: each entry is an indicator name and a 0-based line.
		internal List<KeyValuePair<string, int>> m_indicators = new List<KeyValuePair<string, int>>();
		private int m_nHorizontalSplitPosition = 0;
		private int m_nVerticalSplitPosition = 0;

		internal Document(SyntaxEditor editor)
		{
			m_editor = editor;
			m_currentView = new EditorView(editor);
			m_undoRedo = new UndoRedo(editor);
		}

		public EditorView CurrentView
		{
			get { return m_currentView; }
		}

		public DocumentLineCollection Lines
		{
			get { return new DocumentLineCollection(this, m_editor.Text); }
		}

		public FindReplace FindReplace
		{
			get { return m_findReplace; }
		}

		public IndicatorCollection Indicators
		{
			get { return new IndicatorCollection(this, -1); }
		}

		public UndoRedo UndoRedo
		{
			get { return m_undoRedo; }
		}

		/// <summary>
		/// Returns nLength characters of the text from nOffset.
		/// </summary>
		public string GetSubString(int nOffset, int nLength)
		{
			return m_editor.Text.Substring(nOffset, nLength);
		}

		/// <summary>
		/// The view is never split here; the positions are only kept, and 0 means no split.
		/// </summary>
		public bool HasHorizontalSplit
		{
			get { return m_nHorizontalSplitPosition > 0; }
		}

		public bool HasVerticalSplit
		{
			get { return m_nVerticalSplitPosition > 0; }
		}

		public int HorizontalSplitPosition
		{
			get { return m_nHorizontalSplitPosition; }
			set { m_nHorizontalSplitPosition = value; }
		}

		public int VerticalSplitPosition
		{
			get { return m_nVerticalSplitPosition; }
			set { m_nVerticalSplitPosition = value; }
		}

		public Rectangle DisplayRectangle
		{
			get { return m_editor.DisplayRectangle; }
		}

		/// <summary>
		/// The lines of the text without their line ends (CR LF, LF or CR).
		/// </summary>
		internal string[] SplitLines()
		{
			return m_editor.Text.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
		}
	}

	public class DocumentLineCollection
	{
		private List<DocumentLine> m_lines = new List<DocumentLine>();

		internal DocumentLineCollection(Document document, string strText)
		{
			int nStart = 0;
			int nPos = 0;
			while (true)
			{
				if (nPos == strText.Length || strText[nPos] == '\r' || strText[nPos] == '\n')
				{
					m_lines.Add(new DocumentLine(document, m_lines.Count, nStart, strText.Substring(nStart, nPos - nStart)));
					if (nPos == strText.Length)
						break;
					if (strText[nPos] == '\r' && nPos + 1 < strText.Length && strText[nPos + 1] == '\n')
						nPos++;
					nStart = nPos + 1;
				}
				nPos++;
			}
		}

		public int Count
		{
			get { return m_lines.Count; }
		}

		public DocumentLine this[int nIndex]
		{
			get { return m_lines[nIndex]; }
		}

		/// <summary>
		/// Index of the line holding the offset.
		/// </summary>
		internal int IndexOfOffset(int nOffset)
		{
			int i = m_lines.Count - 1;
			while (i > 0 && m_lines[i].StartOffset > nOffset)
				i--;
			return i;
		}
	}

	public class DocumentLine
	{
		private Document m_document;
		private int m_nIndex;
		private int m_nStartOffset;
		private string m_strText;

		internal DocumentLine(Document document, int nIndex, int nStartOffset, string strText)
		{
			m_document = document;
			m_nIndex = nIndex;
			m_nStartOffset = nStartOffset;
			m_strText = strText;
		}

		/// <summary>
		/// The line without its line end.
		/// </summary>
		public string Text
		{
			get { return m_strText; }
		}

		public int StartOffset
		{
			get { return m_nStartOffset; }
		}

		internal int EndOffset
		{
			get { return m_nStartOffset + m_strText.Length; }
		}

		public IndicatorCollection Indicators
		{
			get { return new IndicatorCollection(m_document, m_nIndex); }
		}
	}

	/// <summary>
	/// The indicators of one line, or of the whole document when the line is -1.
	/// </summary>
	public class IndicatorCollection
	{
		private Document m_document;
		private int m_nLine;

		internal IndicatorCollection(Document document, int nLine)
		{
			m_document = document;
			m_nLine = nLine;
		}

		public bool Contains(string strName)
		{
			foreach (KeyValuePair<string, int> indicator in m_document.m_indicators)
			{
				if (indicator.Key == strName && (m_nLine < 0 || indicator.Value == m_nLine))
					return true;
			}
			return false;
		}

		public void Clear(string strName)
		{
			m_document.m_indicators.RemoveAll(delegate(KeyValuePair<string, int> indicator)
			{
				return indicator.Key == strName && (m_nLine < 0 || indicator.Value == m_nLine);
			});
		}

		public void Add(BookmarkIndicator indicator, int nLine)
		{
			m_document.m_indicators.Add(new KeyValuePair<string, int>(BookmarkIndicator.DefaultName, nLine));
		}
	}

	/// <summary>
	/// A bookmark on a line. It is not drawn here; the view's bookmark commands use it.
	/// </summary>
	public class BookmarkIndicator
	{
		public static string DefaultName = "Bookmark";
	}

	/// <summary>
	/// A line and a character in it.
	/// </summary>
	public class Position
	{
		private int m_nLine;
		private int m_nCharacter;

		internal Position(int nLine, int nCharacter)
		{
			m_nLine = nLine;
			m_nCharacter = nCharacter;
		}

		public int Line
		{
			get { return m_nLine; }
		}

		public int Character
		{
			get { return m_nCharacter; }
		}

		/// <summary>
		/// Position of a text offset, 0-based.
		/// </summary>
		internal static Position FromOffset(Document document, int nOffset)
		{
			DocumentLineCollection lines = document.Lines;
			int nLine = lines.IndexOfOffset(nOffset);
			return new Position(nLine, nOffset - lines[nLine].StartOffset);
		}
	}

	/// <summary>
	/// The selected text: FirstPosition is where it starts, EndPosition where it ends (0-based).
	/// </summary>
	public class Selection
	{
		private Position m_firstPosition;
		private Position m_endPosition;

		internal Selection(Position firstPosition, Position endPosition)
		{
			m_firstPosition = firstPosition;
			m_endPosition = endPosition;
		}

		public Position FirstPosition
		{
			get { return m_firstPosition; }
		}

		public Position EndPosition
		{
			get { return m_endPosition; }
		}
	}

	/// <summary>
	/// The caret: the end of the selection.
	/// </summary>
	public class Caret
	{
		private SyntaxEditor m_editor;

		internal Caret(SyntaxEditor editor)
		{
			m_editor = editor;
		}

		public int Offset
		{
			get { return m_editor.SelectionEnd; }
		}

		/// <summary>
		/// Line and character of the caret, counted from 1.
		/// </summary>
		public Position DisplayPosition
		{
			get
			{
				Position position = Position.FromOffset(m_editor.Document, Offset);
				return new Position(position.Line + 1, position.Character + 1);
			}
		}

		/// <summary>
		/// Column of the caret counted from 1, with tabs taken to the next tab stop.
		/// </summary>
		public int DisplayCharacterColumn
		{
			get
			{
				Position position = Position.FromOffset(m_editor.Document, Offset);
				string strLine = m_editor.Document.Lines[position.Line].Text;
				int nColumn = 0;
				for (int i = 0; i < position.Character; i++)
				{
					if (strLine[i] == '\t')
						nColumn += m_editor.CharsInTab - nColumn % m_editor.CharsInTab;
					else
						nColumn++;
				}
				return nColumn + 1;
			}
		}
	}

	public class UndoRedo
	{
		private SyntaxEditor m_editor;

		internal UndoRedo(SyntaxEditor editor)
		{
			m_editor = editor;
		}

		public void Undo()
		{
			m_editor.Undo();
		}

		public void Redo()
		{
			m_editor.Redo();
		}
	}

	/// <summary>
	/// Find and replace. Incremental search is started by the vendor's key bindings, which are not
	/// rebuilt, so its text stays empty.
	/// </summary>
	public class FindReplace
	{
		private IncrementalSearch m_incrementalSearch = new IncrementalSearch();

		public IncrementalSearch IncrementalSearch
		{
			get { return m_incrementalSearch; }
		}
	}

	public class IncrementalSearch
	{
		private string m_strFindText = "";

		public string FindText
		{
			get { return m_strFindText; }
		}
	}

	/// <summary>
	/// The editing view of the document: clipboard, delete, line comments, indent and bookmarks
	/// work on the selection or on the lines it touches.
	/// </summary>
	public class EditorView
	{
		private SyntaxEditor m_editor;

		internal EditorView(SyntaxEditor editor)
		{
			m_editor = editor;
		}

		private TextBox Box
		{
			get { return m_editor.TextBox; }
		}

		private int SelStart
		{
			get { return m_editor.SelectionStart; }
		}

		private int SelLength
		{
			get { return m_editor.SelectionEnd - m_editor.SelectionStart; }
		}

		private string SelectedText
		{
			get { return Box.Text.Substring(SelStart, SelLength); }
		}

		public DocumentLine CurrentLine
		{
			get
			{
				DocumentLineCollection lines = m_editor.Document.Lines;
				return lines[lines.IndexOfOffset(m_editor.Caret.Offset)];
			}
		}

		public Selection Selection
		{
			get
			{
				return new Selection(Position.FromOffset(m_editor.Document, m_editor.SelectionStart),
					Position.FromOffset(m_editor.Document, m_editor.SelectionEnd));
			}
		}

		public void CopyToClipboard()
		{
			if (SelLength > 0)
				Clipboard.SetText(SelectedText);
		}

		public void CutToClipboard()
		{
			if (SelLength > 0 && !Box.ReadOnly)
			{
				Clipboard.SetText(SelectedText);
				m_editor.ReplaceRange(SelStart, SelLength, "", SelStart, 0);
			}
		}

		public void PasteFromClipboard()
		{
			string strPaste = Clipboard.GetText();
			if (strPaste.Length > 0)
				m_editor.ReplaceRange(SelStart, SelLength, strPaste, SelStart + strPaste.Length, 0);
		}

		/// <summary>
		/// Deletes the selection, or the character after the caret (a whole CR LF).
		/// </summary>
		public void Delete()
		{
			int nStart = SelStart;
			int nLength = SelLength;
			string strText = Box.Text;
			if (nLength == 0 && nStart < strText.Length)
				nLength = (strText[nStart] == '\r' && nStart + 1 < strText.Length && strText[nStart + 1] == '\n') ? 2 : 1;
			if (nLength > 0)
				m_editor.ReplaceRange(nStart, nLength, "", nStart, 0);
		}

		/// <summary>
		/// Deletes the spaces and tabs in the selection, or those around the caret.
		/// </summary>
		public void DeleteHorizontalWhitespace()
		{
			int nStart = SelStart;
			int nEnd = nStart + SelLength;
			string strText = Box.Text;
			if (nStart == nEnd)
			{
				while (nStart > 0 && (strText[nStart - 1] == ' ' || strText[nStart - 1] == '\t'))
					nStart--;
				while (nEnd < strText.Length && (strText[nEnd] == ' ' || strText[nEnd] == '\t'))
					nEnd++;
			}
			string strNew = strText.Substring(nStart, nEnd - nStart).Replace(" ", "").Replace("\t", "");
			m_editor.ReplaceRange(nStart, nEnd - nStart, strNew, nStart, strNew.Length);
		}

		public void ChangeCharacterCasing(CharacterCasing casing)
		{
			string strSelected = SelectedText;
			if (casing == CharacterCasing.Lower)
				strSelected = strSelected.ToLower();
			else if (casing == CharacterCasing.Upper)
				strSelected = strSelected.ToUpper();
			m_editor.ReplaceRange(SelStart, SelLength, strSelected, SelStart, strSelected.Length);
		}

		/// <summary>
		/// Puts the comment marker at the start of every selected line.
		/// </summary>
		public void CommentLines(string strMarker)
		{
			ChangeSelectedLines(delegate(string strLine) { return strMarker + strLine; });
		}

		/// <summary>
		/// Takes the comment marker off the selected lines that start with it (after indentation).
		/// </summary>
		public void UncommentLines(string strMarker)
		{
			ChangeSelectedLines(delegate(string strLine)
			{
				int nIndent = strLine.Length - strLine.TrimStart(' ', '\t').Length;
				if (string.CompareOrdinal(strLine, nIndent, strMarker, 0, strMarker.Length) == 0)
					return strLine.Remove(nIndent, strMarker.Length);
				return strLine;
			});
		}

		/// <summary>
		/// Indents the selected lines by a tab; without a selection over lines, a tab is typed.
		/// </summary>
		public void Indent()
		{
			if (SelLength == 0)
				m_editor.ReplaceRange(SelStart, 0, "\t", SelStart + 1, 0);
			else
				ChangeSelectedLines(delegate(string strLine) { return strLine.Length > 0 ? "\t" + strLine : strLine; });
		}

		/// <summary>
		/// Takes one tab, or up to a tab's width of spaces, off the start of the selected lines.
		/// </summary>
		public void Outdent()
		{
			ChangeSelectedLines(delegate(string strLine)
			{
				if (strLine.StartsWith("\t"))
					return strLine.Substring(1);
				int nSpaces = 0;
				while (nSpaces < strLine.Length && nSpaces < m_editor.CharsInTab && strLine[nSpaces] == ' ')
					nSpaces++;
				return strLine.Substring(nSpaces);
			});
		}

		public void GotoNextLineIndicator(string strName)
		{
			GotoLineIndicator(strName, 1);
		}

		public void GotoPreviousLineIndicator(string strName)
		{
			GotoLineIndicator(strName, -1);
		}

		/// <summary>
		/// Moves the caret to the start of the next (or previous) line with the indicator, going
		/// round the end of the document.
		/// </summary>
		private void GotoLineIndicator(string strName, int nDirection)
		{
			DocumentLineCollection lines = m_editor.Document.Lines;
			int nCurrent = lines.IndexOfOffset(m_editor.Caret.Offset);
			for (int i = 1; i <= lines.Count; i++)
			{
				int nLine = ((nCurrent + nDirection * i) % lines.Count + lines.Count) % lines.Count;
				if (lines[nLine].Indicators.Contains(strName))
				{
					m_editor.SetSelection(lines[nLine].StartOffset, 0);
					return;
				}
			}
		}

		/// <summary>
		/// Rewrites each line touched by the selection (a selection ending at the start of a line
		/// leaves that line out), then selects the rewritten lines.
		/// </summary>
		private void ChangeSelectedLines(Converter<string, string> change)
		{
			DocumentLineCollection lines = m_editor.Document.Lines;
			int nSelEnd = m_editor.SelectionEnd;
			int nFirst = lines.IndexOfOffset(SelStart);
			int nLast = lines.IndexOfOffset(nSelEnd);
			if (nLast > nFirst && lines[nLast].StartOffset == nSelEnd)
				nLast--;

			string strText = Box.Text;
			int nStart = lines[nFirst].StartOffset;
			int nEnd = lines[nLast].EndOffset;
			string strNew = "";
			for (int i = nFirst; i <= nLast; i++)
			{
				strNew += change(lines[i].Text);
				if (i < nLast)
					strNew += strText.Substring(lines[i].EndOffset, lines[i + 1].StartOffset - lines[i].EndOffset);
			}
			m_editor.ReplaceRange(nStart, nEnd - nStart, strNew, nStart, strNew.Length);
		}
	}
}
