namespace SyntaxColoredEditor {
	/// <summary>
	/// Specifies an application action.
	/// </summary>
	internal enum AppAction {
		/// <summary>
		/// Create a new file.
		/// </summary>
		FileNew,
		/// <summary>
		/// Open a new file.
		/// </summary>
		FileOpen,
		/// <summary>
		/// Display the Page Setup dialog.
		/// </summary>
		FilePageSetup,
		/// <summary>
		/// Display the Print dialog.
		/// </summary>
		FilePrint,
		/// <summary>
		/// Print Preview.
		/// </summary>
		FilePrintPreview,
		/// <summary>
		/// Save the current file.
		/// </summary>
		FileSave,
		/// <summary>
		/// Save the current document as HTML.
		/// </summary>
		FileSaveAsHtml,
		/// <summary>
		/// Save the current document as RTF.
		/// </summary>
		FileSaveAsRtf,
		/// <summary>
		/// Cut the current selection.
		/// </summary>
		EditCut,
		/// <summary>
		/// Copy the current selection.
		/// </summary>
		EditCopy,
		/// <summary>
		/// Paste the clipboard data to the current selection.
		/// </summary>
		EditPaste,
		/// <summary>
		/// Delete the current selection.
		/// </summary>
		EditDelete,
		/// <summary>
		/// Undo the last change.
		/// </summary>
		EditUndo,
		/// <summary>
		/// Redo the last change that was undone.
		/// </summary>
		EditRedo,
		/// <summary>
		/// Indent the selection.
		/// </summary>
		EditIndent,
		/// <summary>
		/// Outdent the selection.
		/// </summary>
		EditOutdent,
		/// <summary>
		/// Comments the selected lines.
		/// </summary>
		EditCommentSelection,
		/// <summary>
		/// Uncomments the selected lines.
		/// </summary>
		EditUncommentSelection,
		/// <summary>
		/// Makes selected text lower case.
		/// </summary>
		EditMakeLowercase,
		/// <summary>
		/// Makes selected text upper case.
		/// </summary>
		EditMakeUppercase,
		/// <summary>
		/// Deletes horizontal whitespace as specified by the caret position.
		/// </summary>
		EditDeleteHorizontalWhitespace,
		/// <summary>
		/// Toggles a bookmark at the active line.
		/// </summary>
		EditToggleBookmark,
		/// <summary>
		/// Goes to the next bookmark from the active line.
		/// </summary>
		EditNextBookmark,
		/// <summary>
		/// Goes to the previous bookmark from the active line.
		/// </summary>
		EditPreviousBookmark,
		/// <summary>
		/// Clears bookmarks.
		/// </summary>
		EditClearBookmarks,
		/// <summary>
		/// Displays the Highlighting Style Editor.
		/// </summary>
		ToolsHighlightingStyleEditor,
		/// <summary>
		/// Removes splits in the document window.
		/// </summary>
		WindowNoSplits,
		/// <summary>
		/// Splits the document window into four ways.
		/// </summary>
		WindowSplitFourWay,
		/// <summary>
		/// Splits the document window horizontally.
		/// </summary>
		WindowSplitHorizontally,
		/// <summary>
		/// Splits the document window vertically.
		/// </summary>
		WindowSplitVertically,

		/// <summary>
		/// Requests a syntax check of the current script without executing it. Members carry no
		/// explicit values, so each takes its declaration position; inserting or reordering members
		/// shifts the numbers of every later one, which matters wherever an action's numeric value
		/// is stored or compared.
		/// </summary>
		SQLCheckSyntax,

		/// <summary>
		/// Requests execution of the current script against a database server. As the last member
		/// it holds the highest value; code that sizes a table or loop by the count of actions must
		/// grow when a member is appended here.
		/// </summary>
		SQLRun
	}
}
