// Stand-in for the smaller SyntaxEditor types the callers use: print settings, IntelliPrompt
// member lists, event arguments and delegates, enums and the style editor form. Written from the
// callers; nothing of the vendor's renderer is rebuilt.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
	/// <summary>
	/// DocumentTitle heads every printed page; PrintDocument is the document that prints the text.
	/// </summary>
	public class PrintSettings
	{
		private string m_strDocumentTitle = "";
		private PrintDocument m_printDocument = new PrintDocument();

		public string DocumentTitle
		{
			get { return m_strDocumentTitle; }
			set
			{
				m_strDocumentTitle = value;
				m_printDocument.DocumentName = value;
			}
		}

		public PrintDocument PrintDocument
		{
			get { return m_printDocument; }
		}
	}

	public class IntelliPrompt
	{
		private IntelliPromptMemberList m_memberList;

		internal IntelliPrompt(SyntaxEditor editor)
		{
			m_memberList = new IntelliPromptMemberList(editor);
		}

		public IntelliPromptMemberList MemberList
		{
			get { return m_memberList; }
		}
	}

	/// <summary>
	/// A list of words shown at the caret; choosing one types it there.
	/// </summary>
	public class IntelliPromptMemberList
	{
		private SyntaxEditor m_editor;
		private List<IntelliPromptMemberListItem> m_items = new List<IntelliPromptMemberListItem>();

		internal IntelliPromptMemberList(SyntaxEditor editor)
		{
			m_editor = editor;
		}

		public void Clear()
		{
			m_items.Clear();
		}

		public void Add(IntelliPromptMemberListItem item)
		{
			m_items.Add(item);
		}

		public void Show()
		{
			ContextMenu menu = new ContextMenu();
			foreach (IntelliPromptMemberListItem item in m_items)
			{
				string strText = item.Text;
				menu.MenuItems.Add(strText, delegate(object sender, EventArgs e)
				{
					int nStart = m_editor.SelectionStart;
					m_editor.ReplaceRange(nStart, m_editor.SelectionEnd - nStart, strText, nStart + strText.Length, 0);
				});
			}
			Point caret = m_editor.TextBox.GetPositionFromCharIndex(Math.Max(0, m_editor.Caret.Offset - 1));
			menu.Show(m_editor.TextBox, new Point(caret.X, caret.Y + m_editor.Font.Height));
		}
	}

	public class IntelliPromptMemberListItem
	{
		private string m_strText;
		private int m_nImageIndex;

		public IntelliPromptMemberListItem(string strText, int nImageIndex)
		{
			m_strText = strText;
			m_nImageIndex = nImageIndex;
		}

		public string Text
		{
			get { return m_strText; }
		}
	}

	/// <summary>
	/// A trigger of the language definition; Key is its name.
	/// </summary>
	public class EditorTrigger
	{
		private string m_strKey;

		public EditorTrigger(string strKey)
		{
			m_strKey = strKey;
		}

		public string Key
		{
			get { return m_strKey; }
		}
	}

	public class TriggerEventArgs : EventArgs
	{
		private EditorTrigger m_trigger;

		public TriggerEventArgs(EditorTrigger trigger)
		{
			m_trigger = trigger;
		}

		public EditorTrigger Trigger
		{
			get { return m_trigger; }
		}
	}

	public class SelectionEventArgs : EventArgs
	{
	}

	public class IntelliPromptQuickInfoEventArgs : EventArgs
	{
	}

	public class IndicatorMarginClickEventArgs : EventArgs
	{
		private int m_nLineIndex;

		public IndicatorMarginClickEventArgs(int nLineIndex)
		{
			m_nLineIndex = nLineIndex;
		}

		/// <summary>
		/// The clicked line, 0-based.
		/// </summary>
		public int LineIndex
		{
			get { return m_nLineIndex; }
		}
	}

	public class IncrementalSearchEventArgs : EventArgs
	{
		private IncrementalSearchEventType m_eventType;
		private FindReplaceResultSet m_resultSet;

		public IncrementalSearchEventArgs(IncrementalSearchEventType eventType, FindReplaceResultSet resultSet)
		{
			m_eventType = eventType;
			m_resultSet = resultSet;
		}

		public IncrementalSearchEventType EventType
		{
			get { return m_eventType; }
		}

		public FindReplaceResultSet ResultSet
		{
			get { return m_resultSet; }
		}
	}

	/// <summary>
	/// The matches of a search.
	/// </summary>
	public class FindReplaceResultSet
	{
		private int m_nCount;

		public FindReplaceResultSet(int nCount)
		{
			m_nCount = nCount;
		}

		public int Count
		{
			get { return m_nCount; }
		}
	}

	public delegate void TriggerEventHandler(object sender, TriggerEventArgs e);
	public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);
	public delegate void IntelliPromptQuickInfoEventHandler(object sender, IntelliPromptQuickInfoEventArgs e);
	public delegate void IndicatorMarginClickEventHandler(object sender, IndicatorMarginClickEventArgs e);
	public delegate void IncrementalSearchEventHandler(object sender, IncrementalSearchEventArgs e);

	public enum IncrementalSearchEventType
	{
		Activate,
		Search,
		Deactivate
	}

	public enum LineEndStyle
	{
		/// <summary>
		/// CR LF.
		/// </summary>
		Windows
	}

	/// <summary>
	/// The highlighting style editor. Colouring is not rebuilt here, so it is a plain form.
	/// </summary>
	public class StyleEditorForm : System.Windows.Forms.Form
	{
		public StyleEditorForm(SyntaxEditor editor)
		{
			this.Text = "Highlighting Styles";
			this.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
