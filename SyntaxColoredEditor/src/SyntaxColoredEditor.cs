/*
 * Wraps a SyntaxEditor in a WinForms user control with a toolbar, a status bar and a right-click
 * menu for editing SQL text. Toolbar buttons and context menu items all go through
 * ExecuteAppAction: each toolbar button's Tag is parsed into an AppAction, and the switch runs the
 * matching editor, file, print or split-view operation. Check Syntax and Run do no work here; they
 * raise the syntaxButtonClicked and runButtonClicked events for the host to handle. When a
 * database has been supplied through SetWorkingDatabase, the Trigger handler takes the word before
 * the caret and shows that table's or view's columns. If the word is not a table or view name, it
 * is treated as an alias and resolved to a table name found elsewhere in the text. Syntax coloring
 * only starts after the host calls ColorSyntaxContent(true), which loads the embedded SQL language
 * definition.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.WinUICore;

namespace SyntaxColoredEditor
{
	/// <summary>
	/// SQL editor control with syntax coloring, toolbar and status bar.
	/// </summary>
    public class SyntaxColoredEditor : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.ToolBar toolBar1;
        /// <summary>
        /// Public, so the host can reach the status bar directly as well as through
        /// StatusBarVisible and SetStatusMessage.
        /// </summary>
        public System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.ToolBarButton toolBarButtonSaveAs;
        private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
        private System.Windows.Forms.ToolBarButton toolBarButtonPrintPreview;
        private System.Windows.Forms.ToolBarButton separtor1;
        private System.Windows.Forms.ToolBarButton toolBarButtonCut;
        private System.Windows.Forms.ToolBarButton toolBarButtonCopy;
        private System.Windows.Forms.ToolBarButton toolBarButtonPaste;
        private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
        private System.Windows.Forms.ToolBarButton separtor2;
        private System.Windows.Forms.ToolBarButton toolBarButtonUndo;
        private System.Windows.Forms.ToolBarButton toolBarButtonRedo;
        private System.Windows.Forms.ToolBarButton separtor3;
        private System.Windows.Forms.ToolBarButton toolBarButtonOutdent;
        private System.Windows.Forms.ToolBarButton toolBarButtonIndent;
        private System.Windows.Forms.ToolBarButton separator4;
        private System.Windows.Forms.ToolBarButton toolBarButtonBookMark;
        private System.Windows.Forms.ToolBarButton toolBarButtonNextBookMark;
        private System.Windows.Forms.ToolBarButton toolBarButtonPrevBookMark;
        private System.Windows.Forms.ToolBarButton toolBarButtonClearBookMarks;
        /// <summary>
        /// The editor that every property, handler and AppAction in this class reads from or acts
        /// on.
        /// </summary>
        private ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusBarPanel positionPanel;
        private System.Windows.Forms.StatusBarPanel messagePanel;
        // To avoid conflict with delegate name.
        public event SyntaxButtonClickedEventHandler syntaxButtonClicked;
        /// <summary>
        /// Raised with empty EventArgs when the Run toolbar button's SQLRun action runs; the
        /// control does not execute anything itself.
        /// </summary>
        public event RunButtonClickedEventHandler runButtonClicked;
        /// <summary>
        /// Starts true to match the designer default; the getter returns this field, not
        /// statusBar1.Visible, so the two stay in step only through the setter.
        /// </summary>
        private bool m_bStatusBarVisible = true;
        private bool m_bToolBarVisible = true;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem contextUndoMenuItem;
        private System.Windows.Forms.MenuItem contextRedoMenuItem;
        private System.Windows.Forms.MenuItem contextBarMenuItem;
        private System.Windows.Forms.MenuItem contextCutMenuItem;
        private System.Windows.Forms.MenuItem contextCopyMenuItem;
        private System.Windows.Forms.MenuItem contextPasteMenuItem;
        private System.Windows.Forms.ToolBarButton separator5;
        private System.Windows.Forms.ToolBarButton toolBarButtonCheckSyntax;
        private System.Windows.Forms.ToolBarButton toolBarButtonRun;
        /// <summary>
        /// The same dialog instance is kept between calls, so FileOpen can preset its FileName and
        /// a later Save As starts from the opened file.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
        private System.Windows.Forms.OpenFileDialog openFileDialog = new OpenFileDialog();
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton toolBarButtonComment;
        private System.Windows.Forms.ToolBarButton toolBarButtonUnComment;
        private System.Windows.Forms.ToolBarButton separator6;
        /// <summary>
        /// Stays null until SetWorkingDatabase is called; while it is null, the column-list trigger
        /// returns at once.
        /// </summary>
        private sqldmoTypeLib.Database2 m_SQLDatabase2 = null;

		/// <summary>
		/// InitializeComponent must run before any member that touches the child controls, because
		/// those fields are null until then.
		/// </summary>
		public SyntaxColoredEditor()
		{
            //
			// Required for Windows Form Designer support
            // 
            InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				// components only holds imageList1 here; the child controls are released by
				// base.Dispose through the Controls collection.
				if(components != null)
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SyntaxColoredEditor));
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButtonSaveAs = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPrintPreview = new System.Windows.Forms.ToolBarButton();
            this.separtor1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCut = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCopy = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPaste = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
            this.separtor2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonUndo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRedo = new System.Windows.Forms.ToolBarButton();
            this.separtor3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonOutdent = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonIndent = new System.Windows.Forms.ToolBarButton();
            this.separator4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonComment = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonUnComment = new System.Windows.Forms.ToolBarButton();
            this.separator5 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonBookMark = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonNextBookMark = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPrevBookMark = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonClearBookMarks = new System.Windows.Forms.ToolBarButton();
            this.separator6 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCheckSyntax = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRun = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.positionPanel = new System.Windows.Forms.StatusBarPanel();
            this.messagePanel = new System.Windows.Forms.StatusBarPanel();
            this.syntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.contextUndoMenuItem = new System.Windows.Forms.MenuItem();
            this.contextRedoMenuItem = new System.Windows.Forms.MenuItem();
            this.contextBarMenuItem = new System.Windows.Forms.MenuItem();
            this.contextCutMenuItem = new System.Windows.Forms.MenuItem();
            this.contextCopyMenuItem = new System.Windows.Forms.MenuItem();
            this.contextPasteMenuItem = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.positionPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messagePanel)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonSaveAs,
            this.toolBarButtonPrint,
            this.toolBarButtonPrintPreview,
            this.separtor1,
            this.toolBarButtonCut,
            this.toolBarButtonCopy,
            this.toolBarButtonPaste,
            this.toolBarButtonDelete,
            this.separtor2,
            this.toolBarButtonUndo,
            this.toolBarButtonRedo,
            this.separtor3,
            this.toolBarButtonOutdent,
            this.toolBarButtonIndent,
            this.separator4,
            this.toolBarButtonComment,
            this.toolBarButtonUnComment,
            this.separator5,
            this.toolBarButtonBookMark,
            this.toolBarButtonNextBookMark,
            this.toolBarButtonPrevBookMark,
            this.toolBarButtonClearBookMarks,
            this.separator6,
            this.toolBarButtonCheckSyntax,
            this.toolBarButtonRun});
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(520, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButtonSaveAs
            // 
            this.toolBarButtonSaveAs.ImageIndex = 0;
            this.toolBarButtonSaveAs.Tag = "FileSave";
            this.toolBarButtonSaveAs.ToolTipText = "Save As...";
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.ImageIndex = 1;
            this.toolBarButtonPrint.Tag = "FilePrint";
            this.toolBarButtonPrint.ToolTipText = "Print";
            // 
            // toolBarButtonPrintPreview
            // 
            this.toolBarButtonPrintPreview.ImageIndex = 2;
            this.toolBarButtonPrintPreview.Tag = "FilePrintPreview";
            this.toolBarButtonPrintPreview.ToolTipText = "Print Preview";
            // 
            // separtor1
            // 
            this.separtor1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonCut
            // 
            this.toolBarButtonCut.ImageIndex = 3;
            this.toolBarButtonCut.Tag = "EditCut";
            this.toolBarButtonCut.ToolTipText = "Cut";
            // 
            // toolBarButtonCopy
            // 
            this.toolBarButtonCopy.ImageIndex = 4;
            this.toolBarButtonCopy.Tag = "EditCopy";
            this.toolBarButtonCopy.ToolTipText = "Copy";
            // 
            // toolBarButtonPaste
            // 
            this.toolBarButtonPaste.ImageIndex = 5;
            this.toolBarButtonPaste.Tag = "EditPaste";
            this.toolBarButtonPaste.ToolTipText = "Paste";
            // 
            // toolBarButtonDelete
            // 
            this.toolBarButtonDelete.ImageIndex = 6;
            this.toolBarButtonDelete.Tag = "EditDelete ";
            this.toolBarButtonDelete.ToolTipText = "Delete ";
            // 
            // separtor2
            // 
            this.separtor2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonUndo
            // 
            this.toolBarButtonUndo.ImageIndex = 7;
            this.toolBarButtonUndo.Tag = "EditUndo";
            this.toolBarButtonUndo.ToolTipText = "Undo";
            // 
            // toolBarButtonRedo
            // 
            this.toolBarButtonRedo.ImageIndex = 8;
            this.toolBarButtonRedo.Tag = "EditRedo";
            this.toolBarButtonRedo.ToolTipText = "Redo";
            // 
            // separtor3
            // 
            this.separtor3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonOutdent
            // 
            this.toolBarButtonOutdent.ImageIndex = 9;
            this.toolBarButtonOutdent.Tag = "EditOutdent";
            this.toolBarButtonOutdent.ToolTipText = "Outdent";
            // 
            // toolBarButtonIndent
            // 
            this.toolBarButtonIndent.ImageIndex = 10;
            this.toolBarButtonIndent.Tag = "EditIndent";
            this.toolBarButtonIndent.ToolTipText = "Indent";
            // 
            // separator4
            // 
            this.separator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonComment
            // 
            this.toolBarButtonComment.ImageIndex = 11;
            this.toolBarButtonComment.Tag = "EditCommentSelection";
            this.toolBarButtonComment.ToolTipText = "Comment";
            // 
            // toolBarButtonUnComment
            // 
            this.toolBarButtonUnComment.ImageIndex = 12;
            this.toolBarButtonUnComment.Tag = "EditUncommentSelection";
            this.toolBarButtonUnComment.ToolTipText = "UnComment";
            // 
            // separator5
            // 
            this.separator5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonBookMark
            // 
            this.toolBarButtonBookMark.ImageIndex = 13;
            this.toolBarButtonBookMark.Tag = "EditToggleBookmark";
            this.toolBarButtonBookMark.ToolTipText = "Toogle Book Mark";
            // 
            // toolBarButtonNextBookMark
            // 
            this.toolBarButtonNextBookMark.ImageIndex = 14;
            this.toolBarButtonNextBookMark.Tag = "EditNextBookmark";
            this.toolBarButtonNextBookMark.ToolTipText = "Next Book Mark";
            // 
            // toolBarButtonPrevBookMark
            // 
            this.toolBarButtonPrevBookMark.ImageIndex = 15;
            this.toolBarButtonPrevBookMark.Tag = "EditPreviousBookmark";
            this.toolBarButtonPrevBookMark.ToolTipText = "Previous Book Mark";
            // 
            // toolBarButtonClearBookMarks
            // 
            this.toolBarButtonClearBookMarks.ImageIndex = 16;
            this.toolBarButtonClearBookMarks.Tag = "EditClearBookmarks";
            this.toolBarButtonClearBookMarks.ToolTipText = "Clear All Book Marks";
            // 
            // separator6
            // 
            this.separator6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonCheckSyntax
            // 
            this.toolBarButtonCheckSyntax.ImageIndex = 17;
            this.toolBarButtonCheckSyntax.Tag = "SQLCheckSyntax";
            this.toolBarButtonCheckSyntax.ToolTipText = "Check Syntax";
            // 
            // toolBarButtonRun
            // 
            this.toolBarButtonRun.ImageIndex = 18;
            this.toolBarButtonRun.Tag = "SQLRun";
            this.toolBarButtonRun.ToolTipText = "Run";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 330);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.positionPanel,
            this.messagePanel});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(520, 22);
            this.statusBar1.TabIndex = 1;
            // 
            // positionPanel
            // 
            this.positionPanel.Text = "positionPanel";
            // 
            // messagePanel
            // 
            this.messagePanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.messagePanel.Text = "Ready";
            this.messagePanel.Width = 404;
            // 
            // syntaxEditor1
            // 
            this.syntaxEditor1.BracketHighlightingVisible = true;
            this.syntaxEditor1.ContextMenu = this.contextMenu1;
            this.syntaxEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditor1.Font = new System.Drawing.Font("Courier New", 10F);
            this.syntaxEditor1.LineNumberMarginVisible = true;
            this.syntaxEditor1.Location = new System.Drawing.Point(0, 28);
            this.syntaxEditor1.Name = "syntaxEditor1";
            this.syntaxEditor1.PrintSettings.DocumentTitle = "Printed by Best AlriRen SyntaxColoredEditor";
            this.syntaxEditor1.Size = new System.Drawing.Size(520, 302);
            this.syntaxEditor1.TabIndex = 2;
            this.syntaxEditor1.Trigger += new ActiproSoftware.SyntaxEditor.TriggerEventHandler(this.syntaxEditor1_Trigger);
            this.syntaxEditor1.SelectionChanged += new ActiproSoftware.SyntaxEditor.SelectionEventHandler(this.syntaxEditor1_SelectionChanged);
            this.syntaxEditor1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.syntaxEditor1_KeyPress);
            this.syntaxEditor1.IntelliPromptQuickInfoRequested += new ActiproSoftware.SyntaxEditor.IntelliPromptQuickInfoEventHandler(this.syntaxEditor1_IntelliPromptQuickInfoRequested);
            this.syntaxEditor1.IndicatorMarginClick += new ActiproSoftware.SyntaxEditor.IndicatorMarginClickEventHandler(this.syntaxEditor1_IndicatorMarginClick);
            this.syntaxEditor1.IncrementalSearch += new ActiproSoftware.SyntaxEditor.IncrementalSearchEventHandler(this.syntaxEditor1_IncrementalSearch);
            this.syntaxEditor1.Click += new System.EventHandler(this.syntaxEditor1_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.contextUndoMenuItem,
            this.contextRedoMenuItem,
            this.contextBarMenuItem,
            this.contextCutMenuItem,
            this.contextCopyMenuItem,
            this.contextPasteMenuItem});
            // 
            // contextUndoMenuItem
            // 
            this.contextUndoMenuItem.Index = 0;
            this.contextUndoMenuItem.Text = "Undo";
            this.contextUndoMenuItem.Click += new System.EventHandler(this.contextUndoMenuItem_Click);
            // 
            // contextRedoMenuItem
            // 
            this.contextRedoMenuItem.Index = 1;
            this.contextRedoMenuItem.Text = "Redo";
            this.contextRedoMenuItem.Click += new System.EventHandler(this.contextRedoMenuItem_Click);
            // 
            // contextBarMenuItem
            // 
            this.contextBarMenuItem.Index = 2;
            this.contextBarMenuItem.Text = "-";
            // 
            // contextCutMenuItem
            // 
            this.contextCutMenuItem.Index = 3;
            this.contextCutMenuItem.Text = "Cut";
            this.contextCutMenuItem.Click += new System.EventHandler(this.contextCutMenuItem_Click);
            // 
            // contextCopyMenuItem
            // 
            this.contextCopyMenuItem.Index = 4;
            this.contextCopyMenuItem.Text = "Copy";
            this.contextCopyMenuItem.Click += new System.EventHandler(this.contextCopyMenuItem_Click);
            // 
            // contextPasteMenuItem
            // 
            this.contextPasteMenuItem.Index = 5;
            this.contextPasteMenuItem.Text = "Paste";
            this.contextPasteMenuItem.Click += new System.EventHandler(this.contextPasteMenuItem_Click);
            // 
            // SyntaxColoredEditor
            // 
            this.Controls.Add(this.syntaxEditor1);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.toolBar1);
            this.Name = "SyntaxColoredEditor";
            this.Size = new System.Drawing.Size(520, 352);
            ((System.ComponentModel.ISupportInitialize)(this.positionPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messagePanel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Editor Evenet Handlers
        /// <summary>
        /// The inner editor receives mouse clicks, so this raises the user control's own Click
        /// event for hosts that subscribe to it.
        /// </summary>
        private void syntaxEditor1_Click(object sender, System.EventArgs e)
        {
            OnClick(e);
        }

        /// <summary>
        /// Wired in InitializeComponent but does nothing, so quick-info requests get no content
        /// from this control.
        /// </summary>
        private void syntaxEditor1_IntelliPromptQuickInfoRequested(object sender, ActiproSoftware.SyntaxEditor.IntelliPromptQuickInfoEventArgs e)
        {
        }

        /// <summary>
        /// Wired in InitializeComponent but does nothing; key presses reach the editor unchanged.
        /// </summary>
        private void syntaxEditor1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Fills and shows the IntelliPrompt member list with column names when the language's
        /// column-list trigger fires.
        /// </summary>
        private void syntaxEditor1_Trigger(object sender, ActiproSoftware.SyntaxEditor.TriggerEventArgs e)
        {
            // With no working database there are no tables or views to look up, so the trigger is
            // ignored.
            if (m_SQLDatabase2 == null)
            {
                return;
            }
            // Only the trigger keyed "ColumnListTrigger" is handled; any other trigger key is
            // ignored.
            if(e.Trigger.Key.Equals("ColumnListTrigger"))
            {
                int iCurrPos = this.syntaxEditor1.Caret.Offset;
                int iLineBegin = this.syntaxEditor1.Document.CurrentView.CurrentLine.StartOffset;
                // offSet is the caret's distance from the start of its line.
                int offSet = iCurrPos - iLineBegin;
                // Takes the line text up to one character before the caret. For example, with the
                // line "select t." and the caret at offset 9, this reads "select t".
                string strCurrLineContent = this.syntaxEditor1.Document.GetSubString(iLineBegin, offSet-1);
                string strTyped = strCurrLineContent;
                int iStartPos = 0;
                // Scans backward for the last space or tab; the text after it is the word just
                // typed. With "select t" the space at index 6 gives "t". With no whitespace, the
                // whole segment is kept.
                for(int i=strCurrLineContent.Length-1;i>=0;i--)
                {
                    if(strCurrLineContent[i] == ' ' || strCurrLineContent[i] == '\t')
                    {
                        iStartPos = i;
                        strTyped = strCurrLineContent.Substring(iStartPos+1,strCurrLineContent.Length-iStartPos-1);
                        break;
                    }
                }//for i

                // Becomes true only when the typed word has been resolved through an alias to the
                // word before it, which is then looked up again below.
                bool bFromTableSent = false;
                ActiproSoftware.SyntaxEditor.IntelliPromptMemberList memberList = this.syntaxEditor1.IntelliPrompt.MemberList;
                // First tries the typed word directly as a table or view name.
                if( LoadMemberList(ref memberList,strTyped) )
                {
                    memberList.Show();
                }
                else
                {
                    string strFound = "";
                    // Not a table or view, so the word may be an alias. This first checks whether
                    // the word occurs anywhere in the full text after a space or tab.
                    if(IsStringExist(this.syntaxEditor1.Text,strTyped,ref strFound,true) > -1)
                    {
                        // Walks the lines from the top, so the first line that contains the alias
                        // decides which name it stands for.
                        for(int i=0;i<this.syntaxEditor1.Document.Lines.Count;i++)
                        {
                            strCurrLineContent = this.syntaxEditor1.Document.Lines[i].Text;
                            
                            // With bFullContent false, a bare " alias" or tab-alias match counts
                            // only at the end of the line. For "from Customers c" and "c", this
                            // returns 14, the space before "c".
                            iCurrPos = IsStringExist(strCurrLineContent,strTyped,ref strFound,false);
                            if(iCurrPos > -1)
                            {
                                // Keeps the text before the alias and drops trailing whitespace;
                                // TrimEnd with an empty char array removes whitespace. "from
                                // Customers c" becomes "from Customers".
                                strCurrLineContent = strCurrLineContent.Substring(0,iCurrPos);
                                strCurrLineContent = strCurrLineContent.TrimEnd(new char [] {});
                                strTyped = strCurrLineContent;

                                // Takes the last word before the alias as the table name: "from
                                // Customers" gives "Customers".
                                for(int j=strCurrLineContent.Length-1;j>=0;j--)
                                {
                                    if(strCurrLineContent[j] == ' ' || strCurrLineContent[j] == '\t')
                                    {
                                        iStartPos = j;
                                        strTyped = strCurrLineContent.Substring(iStartPos+1,strCurrLineContent.Length-iStartPos-1);
                                        bFromTableSent = true;
                                        break;
                                    }
                                }//for j

                                // No whitespace was found, so the whole prefix is the name. Either
                                // way a matched line sets the flag, so the first matching line
                                // ends the search.
                                if(strTyped.Length == strCurrLineContent.Length)
                                {
                                    bFromTableSent = true;
                                }

                            }
                            
                            if(bFromTableSent) break;
                        }//for i
                    }//TypedList trigger
                }//IntelliPrompt trigger
                // Looks up the resolved name; if it names no table or view, nothing is shown.
                if(bFromTableSent)
                {
                    if( LoadMemberList(ref memberList,strTyped) )
                    {
                        memberList.Show();
                    }
                }
            }//if key
        }

        /// <summary>
        /// Returns true and replaces the member list with the column names of the first table or
        /// view whose name matches strTyped, ignoring case. Returns false and leaves the list
        /// untouched otherwise.
        /// </summary>
        private bool LoadMemberList(ref ActiproSoftware.SyntaxEditor.IntelliPromptMemberList memberList,string strTyped)
        {
            bool bFound = false;
            // The database collections are walked from 1 to Count inclusive, so they are indexed
            // from 1.
            for(int i=1;i<=this.m_SQLDatabase2.Tables.Count;i++)
            {
                sqldmoTypeLib.Table table = (sqldmoTypeLib.Table) this.m_SQLDatabase2.Tables.Item(i,"");
                // System tables are skipped, so typing a system table's name shows no columns.
                if(!table.SystemObject)
                {
                    // Tables are checked before views, so a table shadows a view with the same
                    // name.
                    if(strTyped.ToLower().Equals(table.Name.ToLower()))
                    {
                        bFound = true;
                        // Cleared only on a match, so a failed lookup keeps whatever the list
                        // already held.
                        memberList.Clear();
                        for(int j=1;j<=table.Columns.Count;j++)
                        {
                            sqldmoTypeLib.Column column = (sqldmoTypeLib.Column) table.Columns.Item(j);
                            memberList.Add(new IntelliPromptMemberListItem(column.Name,0));
                        }
                        return bFound;
                    }
                }
            }//for i
            // Views expose their columns through ListColumns() rather than a Columns collection.
            for(int i=1;i<=this.m_SQLDatabase2.Views.Count;i++)
            {
                sqldmoTypeLib.View view = (sqldmoTypeLib.View) this.m_SQLDatabase2.Views.Item(i,"");
                if(strTyped.ToLower().Equals(view.Name.ToLower()))
                {
                    memberList.Clear();
                    sqldmoTypeLib.SQLObjectList lstColumns = view.ListColumns();
                    for(int j=1;j<=lstColumns.Count;j++)
                    {
                        sqldmoTypeLib.Column column = (sqldmoTypeLib.Column) lstColumns.Item(j);
                        memberList.Add(new IntelliPromptMemberListItem(column.Name,0));
                    }
                    return true;
                }
            }
            return bFound;
        }

        /// <summary>
        /// Finds strSearchText as a separate word in strContent, ignoring case. Returns the index
        /// of the space or tab before it, or -1, and sets strFound to the pattern that matched, or
        /// "".
        /// </summary>
        private int IsStringExist(string strContent,string strSearchText,ref string strFound,bool bFullContent)
        {
            int iPos = -1;
            strFound = "";

            string strSearch = strContent.ToLower();
            // Eight patterns: the word with a leading space or tab, followed by space, tab,
            // nothing or a comma. They are tried in this fixed order, and the first hit wins.
            string strSearchText1 = " " + strSearchText.ToLower() + " ";
            string strSearchText2 = "\t" + strSearchText.ToLower() + " ";
            string strSearchText3 = "\t" + strSearchText.ToLower() + "\t";
            string strSearchText4 = " " + strSearchText.ToLower() + "\t";
            string strSearchText5 = " " + strSearchText.ToLower();
            string strSearchText6 = "\t" + strSearchText.ToLower();
            string strSearchText7 = " " + strSearchText.ToLower() + ",";
            string strSearchText8 = "\t" + strSearchText.ToLower() + ",";

            // Each IndexOf returns the first occurrence, so a match earlier in the text is found
            // before a later one.
            iPos = strSearch.IndexOf(strSearchText1);
            if(iPos > -1)
            {
                strFound = strSearchText1;
                return iPos;
            }
            iPos = strSearch.IndexOf(strSearchText2);
            if(iPos > -1)
            {
                strFound = strSearchText2;
                return iPos;
            }
            iPos = strSearch.IndexOf(strSearchText3);
            if(iPos > -1)
            {
                strFound = strSearchText3;
                return iPos;
            }
            iPos = strSearch.IndexOf(strSearchText4);
            if(iPos > -1)
            {
                strFound = strSearchText4;
                return iPos;
            }
            // This pattern has no trailing delimiter, so it accepts any word that starts with the
            // search text. With bFullContent false, it is accepted only when its last occurrence
            // ends the string.
            iPos = strSearch.IndexOf(strSearchText5);
            if(iPos > -1)
            {
                if(bFullContent)
                {
                    strFound = strSearchText5;
                    return iPos;
                }
                else
                {
                    // Checks that the last occurrence ends the line. In "from Customers c", " c"
                    // at 14 plus length 2 equals the length 16, so 14 is returned. If not, the
                    // search falls through to the next pattern.
                    int iTempPos = strSearch.LastIndexOf(strSearchText5);
                    if(strSearch.Length == (iTempPos+strSearchText5.Length) )
                    {
                        strFound = strSearchText5;
                        return iTempPos;
                    }
                }
            }
            iPos = strSearch.IndexOf(strSearchText6);
            if(iPos > -1)
            {
                if(bFullContent)
                {
                    strFound = strSearchText6;
                    return iPos;
                }
                else
                {
                    int iTempPos = strSearch.LastIndexOf(strSearchText6);
                    if(strSearch.Length == (iTempPos+strSearchText6.Length) )
                    {
                        strFound = strSearchText6;
                        return iTempPos;
                    }
                }
            }
            // Comma-terminated forms are tried last, so a space- or tab-delimited match anywhere
            // wins over them.
            iPos = strSearch.IndexOf(strSearchText7);
            if(iPos > -1)
            {
                strFound = strSearchText7;
                return iPos;
            }
            iPos = strSearch.IndexOf(strSearchText8);
            if(iPos > -1)
            {
                strFound = strSearchText8;
                return iPos;
            }

            return -1;
        }

        /// <summary>
        /// Mirrors incremental search progress in the status bar message panel.
        /// </summary>
        private void syntaxEditor1_IncrementalSearch(object sender, ActiproSoftware.SyntaxEditor.IncrementalSearchEventArgs e)
        {
            switch(e.EventType)
            {
                case IncrementalSearchEventType.Activate:
                // Activate and Search share one message. " (not found)" is appended only when some
                // text has been typed and the result set is empty.
                case IncrementalSearchEventType.Search:
                {
                    // Display an incremental search message unless completed or no results were found
                    if ((this.syntaxEditor1.Document.FindReplace.IncrementalSearch.FindText.Length == 0) ||
                        (e.ResultSet.Count > 0))
                        SetStatusMessage("Incremental Search: " + this.syntaxEditor1.Document.FindReplace.IncrementalSearch.FindText);
                    else
                        SetStatusMessage("Incremental Search: " + this.syntaxEditor1.Document.FindReplace.IncrementalSearch.FindText + " (not found)");
                    break;
                }
                case IncrementalSearchEventType.Deactivate:
                {
                    // Reset the statusbar to it's ready state
                    SetStatusMessage("Ready");
                    break;
                }
            }	
        }

        /// <summary>
        /// Clicking the indicator margin toggles a bookmark on the clicked line, the same way
        /// EditToggleBookmark does for the caret's line.
        /// </summary>
        private void syntaxEditor1_IndicatorMarginClick(object sender, ActiproSoftware.SyntaxEditor.IndicatorMarginClickEventArgs e)
        {
            if (this.syntaxEditor1.Document.Lines[e.LineIndex].Indicators.Contains(BookmarkIndicator.DefaultName))
                this.syntaxEditor1.Document.Lines[e.LineIndex].Indicators.Clear(BookmarkIndicator.DefaultName);
            else
                this.syntaxEditor1.Document.Indicators.Add(new BookmarkIndicator(), e.LineIndex);
        }

        /// <summary>
        /// Runs on every caret or selection move to refresh the position panel.
        /// </summary>
        private void syntaxEditor1_SelectionChanged(object sender, ActiproSoftware.SyntaxEditor.SelectionEventArgs e)
        {
            // Shows the display line, the display column and the character position, separated by
            // tabs.
            this.positionPanel.Text = "Ln " + this.syntaxEditor1.Caret.DisplayPosition.Line
                + "\tCol " + this.syntaxEditor1.Caret.DisplayCharacterColumn 
                + "\tCh " + this.syntaxEditor1.Caret.DisplayPosition.Character;
        }
        #endregion
        #region Generic Functions
        /// <summary>
        /// Shows or hides the status bar and remembers the choice in m_bStatusBarVisible.
        /// </summary>
        public bool StatusBarVisible
        {
            get
            {
                return m_bStatusBarVisible;
            }
            set
            {
                m_bStatusBarVisible = value;
                statusBar1.Visible = m_bStatusBarVisible;
            }
        }

        /// <summary>
        /// Shows or hides the toolbar and remembers the choice in m_bToolBarVisible.
        /// </summary>
        public bool ToolBarVisible
        {
            get
            {
                return m_bToolBarVisible;
            }
            set
            {
                m_bToolBarVisible = value;
                toolBar1.Visible = m_bToolBarVisible;
            }
        }

        /// <summary>
        /// Raises syntaxButtonClicked; with no subscribers, nothing happens.
        /// </summary>
        private void SyntaxButton_Clicked()
        {
            if (syntaxButtonClicked != null)
            {
                syntaxButtonClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises runButtonClicked; with no subscribers, nothing happens.
        /// </summary>
        private void RunButton_Clicked()
        {
            if (runButtonClicked != null)
            {
                runButtonClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Single dispatch point for toolbar and context menu commands. Each case runs one editor,
        /// file, print, tool or window operation, and actions no case handles do nothing.
        /// </summary>
        private void ExecuteAppAction(AppAction action)
        {
            switch (action)
            {
                case AppAction.SQLCheckSyntax:
                {
                    SyntaxButton_Clicked();
	                break;
                }
                case AppAction.SQLRun:
                {
                    RunButton_Clicked();
	                break;
                }
                case AppAction.EditClearBookmarks:
                {
                    this.syntaxEditor1.Document.Indicators.Clear(BookmarkIndicator.DefaultName);
                    break;
                }
                // "--" is the SQL line-comment prefix, used for both commenting and uncommenting
                // selected lines.
                case AppAction.EditCommentSelection:
                {
                    this.syntaxEditor1.Document.CurrentView.CommentLines("--");
                    break;
                }
                case AppAction.EditCopy:
                {
                    this.syntaxEditor1.Document.CurrentView.CopyToClipboard();
                    break;
                }
                case AppAction.EditCut:
                {
                    this.syntaxEditor1.Document.CurrentView.CutToClipboard();
                    break;
                }
                case AppAction.EditDelete:
                {
                    this.syntaxEditor1.Document.CurrentView.Delete();
                    break;
                }
                case AppAction.EditDeleteHorizontalWhitespace:
                {
                    this.syntaxEditor1.Document.CurrentView.DeleteHorizontalWhitespace();
                    break;
                }
                case AppAction.EditIndent:
                {
                    this.syntaxEditor1.Document.CurrentView.Indent();
                    break;
                }
                case AppAction.EditMakeLowercase:
                {
                    this.syntaxEditor1.Document.CurrentView.ChangeCharacterCasing(CharacterCasing.Lower);
                    break;
                }
                case AppAction.EditMakeUppercase:
                {
                    this.syntaxEditor1.Document.CurrentView.ChangeCharacterCasing(CharacterCasing.Upper);
                    break;
                }
                case AppAction.EditNextBookmark:
                {
                    this.syntaxEditor1.Document.CurrentView.GotoNextLineIndicator(BookmarkIndicator.DefaultName);
                    break;
                }
                case AppAction.EditOutdent:
                {
                    this.syntaxEditor1.Document.CurrentView.Outdent();
                    break;
                }
                case AppAction.EditPaste:
                {
                    this.syntaxEditor1.Document.CurrentView.PasteFromClipboard();
                    break;
                }
                case AppAction.EditPreviousBookmark:
                {
                    this.syntaxEditor1.Document.CurrentView.GotoPreviousLineIndicator(BookmarkIndicator.DefaultName);
                    break;
                }
                case AppAction.EditRedo:
                {
                    this.syntaxEditor1.Document.UndoRedo.Redo();
                    break;
                }
                case AppAction.EditToggleBookmark:
                {
                    // Toggles the bookmark on the line where the selection ends. An existing
                    // bookmark is cleared; otherwise a new one is added.
                    if (this.syntaxEditor1.Document.Lines[this.syntaxEditor1.Document.CurrentView.Selection.EndPosition.Line].Indicators.Contains(BookmarkIndicator.DefaultName))
                        this.syntaxEditor1.Document.Lines[this.syntaxEditor1.Document.CurrentView.Selection.EndPosition.Line].Indicators.Clear(BookmarkIndicator.DefaultName);
                    else
                        this.syntaxEditor1.Document.Indicators.Add(new BookmarkIndicator(), this.syntaxEditor1.Document.CurrentView.Selection.EndPosition.Line);
                    break;
                }
                case AppAction.EditUncommentSelection:
                {
                    this.syntaxEditor1.Document.CurrentView.UncommentLines("--");
                    break;
                }
                case AppAction.EditUndo:
                {
                    this.syntaxEditor1.Document.UndoRedo.Undo();
                    break;
                }
                // Clears the text without prompting to save.
                case AppAction.FileNew:
                {
                    this.syntaxEditor1.Text = "";
                    break;
                }
                case AppAction.FileOpen:
                {
                    // Each pair in the filter is a description followed by its pattern, separated
                    // by '|'.
                    openFileDialog.Filter = "All Documents (*.*)|*.*" +
                        "|C# Documents (*.cs)|*.cs" +
                        "|SQL Documents (*.sql)|*.sql" +
                        "|XML Documents (*.xml)|*.xml";
                    if(openFileDialog.ShowDialog() == DialogResult.Cancel)
                        return;

                    // Copies the opened path to the save dialog so the next Save As suggests the
                    // same file.
                    saveFileDialog.FileName = openFileDialog.FileName;
                    this.syntaxEditor1.LoadFile(openFileDialog.FileName);
                    break;
                }
                case AppAction.FilePageSetup:
                {
                    PageSetupDialog dialog = new PageSetupDialog();
                    dialog.Document = this.syntaxEditor1.PrintSettings.PrintDocument;
                    dialog.ShowDialog(this);
                    break;
                }
                case AppAction.FilePrint:
                {
                    this.syntaxEditor1.Print(true);
                    break;
                }
                case AppAction.FilePrintPreview:
                {
                    this.syntaxEditor1.PrintPreview(); 
                    break;
                }
                case AppAction.FileSave:
                {
                    saveFileDialog.Filter = "All Documents (*.*)|*.*" +
                        "|C# Documents (*.cs)|*.cs" +
                        "|SQL Documents (*.sql)|*.sql" +
                        "|XML Documents (*.xml)|*.xml";
                    // Cancelling leaves the method at once, so nothing is written.
                    if(saveFileDialog.ShowDialog() == DialogResult.Cancel)
                        return;

                    // Writes with Windows line endings, whatever line endings the loaded file had.
                    this.syntaxEditor1.SaveFile(saveFileDialog.FileName, LineEndStyle.Windows);
                    break;
                }
                case AppAction.FileSaveAsHtml:
                {
                    // Exports to a fixed name in the executable's folder, so each export replaces
                    // the last one.
                    string path = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\export.html";

                    // Export document to HTML using Windows line endings
                    this.syntaxEditor1.SaveFileAsHtml(path, LineEndStyle.Windows);
                    // Opens the exported file with the program the shell associates with its
                    // extension.
                    System.Diagnostics.Process.Start(path);
                    break;
                }
                case AppAction.FileSaveAsRtf:
                {
                    string path = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\export.rtf";

                    // Export document to RTF using Windows line endings
                    this.syntaxEditor1.SaveFileAsRtf(path, LineEndStyle.Windows);
                    System.Diagnostics.Process.Start(path);
                    break;
                }
                case AppAction.ToolsHighlightingStyleEditor:
                {
                    // Display the Highlighting Style Designer form
                    StyleEditorForm styleEditorForm = new StyleEditorForm(this.syntaxEditor1);
                    styleEditorForm.ShowDialog(this);
                    // ShowDialog does not dispose a form, so the style editor is disposed once it
                    // closes.
                    styleEditorForm.Dispose();
                    break;
                }
                case AppAction.WindowNoSplits:
                case AppAction.WindowSplitFourWay:
                case AppAction.WindowSplitHorizontally:
                case AppAction.WindowSplitVertically:
                {
                    // Always ensure that you use the native splitter
                    this.syntaxEditor1.SplitterType = ActiproSoftware.WinUICore.ViewSplitter.UIViewSplitterType.Native;

                    // All four window actions share the splitter setup above; this inner switch
                    // picks the layout.
                    switch (action)
                    {
                        // Setting a split position to 0 removes that split.
                        case AppAction.WindowNoSplits:
                        {
                            // Remove all splits
                            if (this.syntaxEditor1.Document.HasHorizontalSplit)
                                this.syntaxEditor1.Document.HorizontalSplitPosition = 0;
                            if (this.syntaxEditor1.Document.HasVerticalSplit)
                                this.syntaxEditor1.Document.VerticalSplitPosition = 0;
                            break;
                        }
                        // New splits are placed at half the display size; a height of 302 puts the
                        // horizontal split at 151. Splits that already exist are left where they
                        // are.
                        case AppAction.WindowSplitFourWay:
                        {
                            // Split the document horizontally and vertically
                            if (!this.syntaxEditor1.Document.HasHorizontalSplit)
                                this.syntaxEditor1.Document.HorizontalSplitPosition = this.syntaxEditor1.Document.DisplayRectangle.Height / 2;
                            if (!this.syntaxEditor1.Document.HasVerticalSplit)
                                this.syntaxEditor1.Document.VerticalSplitPosition = this.syntaxEditor1.Document.DisplayRectangle.Width / 2;
                            break;
                        }
                        case AppAction.WindowSplitHorizontally:
                        {
                            // Ensure any vertical split is removed
                            if (this.syntaxEditor1.Document.HasVerticalSplit)
                                this.syntaxEditor1.Document.VerticalSplitPosition = 0;

                            // Split the document horizontally
                            if (!this.syntaxEditor1.Document.HasHorizontalSplit)
                                this.syntaxEditor1.Document.HorizontalSplitPosition = this.syntaxEditor1.Document.DisplayRectangle.Height / 2;
                            break;
                        }
                        case AppAction.WindowSplitVertically:
                        {
                            // Ensure any horizontal split is removed
                            if (this.syntaxEditor1.Document.HasHorizontalSplit)
                                this.syntaxEditor1.Document.HorizontalSplitPosition = 0;
                            
                            // Split the document vertically
                            if (!this.syntaxEditor1.Document.HasVerticalSplit)
                                this.syntaxEditor1.Document.VerticalSplitPosition = this.syntaxEditor1.Document.DisplayRectangle.Width / 2;
                            break;
                        }
                    }
                    break;
                }
            }
        }

        // Procedure (non-Function) calls
        public void SetStatusMessage(string text)
        {
            messagePanel.Text = text;
        }

        /// <summary>
        /// Loads the embedded SQL language definition when bColorSyntax is true; passing false does
        /// nothing and does not remove coloring that was already loaded.
        /// </summary>
        public void ColorSyntaxContent(bool bColorSyntax)
        {
            if (bColorSyntax)
            {
                try
                {
                    System.Reflection.Assembly asy = System.Reflection.Assembly.GetExecutingAssembly();
                    // The manifest resource name is the project namespace followed by the file
                    // name. GetManifestResourceStream returns null when no resource has that name.
                    System.IO.Stream toLoadStream = asy.GetManifestResourceStream("SyntaxColoredEditor.SQL.language"); 
                    syntaxEditor1.LoadLanguageDomainFromBinary(toLoadStream);
                    toLoadStream.Close();
                }
                catch (Exception e)
                {
                    // Load errors are shown in a message box and are not rethrown, so the editor
                    // stays usable without coloring.
                    MessageBox.Show(this, "Exception in ColorSytaxContent. Reason=" + e.Message, "Error");
                }
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Reads or replaces the whole editor text.
        /// </summary>
        public string TextContent 
        {
            get
            {
                return this.syntaxEditor1.Text;
            }
            set
            {
                this.syntaxEditor1.Text = value;
            }
        }
        #endregion

        #region Context menu event handlers
        /// <summary>
        /// Context menu handlers only forward to ExecuteAppAction, so menu and toolbar commands
        /// behave the same.
        /// </summary>
        private void contextCopyMenuItem_Click(object sender, System.EventArgs e)
        {
            ExecuteAppAction(AppAction.EditCopy);
        }

        private void contextCutMenuItem_Click(object sender, System.EventArgs e)
        {
            ExecuteAppAction(AppAction.EditCut);
        }

        private void contextPasteMenuItem_Click(object sender, System.EventArgs e)
        {
            ExecuteAppAction(AppAction.EditPaste);
        }

        private void contextRedoMenuItem_Click(object sender, System.EventArgs e)
        {
            ExecuteAppAction(AppAction.EditRedo);
        }

        private void contextUndoMenuItem_Click(object sender, System.EventArgs e)
        {
            ExecuteAppAction(AppAction.EditUndo);
        }

        /// <summary>
        /// Not wired to any menu item in InitializeComponent.
        /// </summary>
        private void editClearBookmarksMenuItem_Click(object sender, System.EventArgs e)
        {
            ExecuteAppAction(AppAction.EditClearBookmarks);
        }

        private void editCopyMenuItem_Click(object sender, System.EventArgs e)
        {
            ExecuteAppAction(AppAction.EditCopy);
        }
        #endregion
        /// <summary>
        /// The title the editor uses when printing.
        /// </summary>
        public string PrintHeader 
        {
            get
            { 
                return this.syntaxEditor1.PrintSettings.DocumentTitle;
            }
            set
            {
                this.syntaxEditor1.PrintSettings.DocumentTitle = value;
            }
        }

        /// <summary>
        /// Enum.Parse throws ArgumentException if a button's Tag is not the name of an AppAction
        /// member. Adding a button therefore needs a Tag that matches an existing member.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            AppAction action = (AppAction) Enum.Parse(typeof(AppAction), e.Button.Tag.ToString());
            ExecuteAppAction(action);
        }

        /// <summary>
        /// Exposes the editor's document so the host can work with lines, indicators and undo
        /// directly.
        /// </summary>
        public ActiproSoftware.SyntaxEditor.Document Document 
		{
            get
            {
                return this.syntaxEditor1.Document;
            }
        }

        public ActiproSoftware.SyntaxEditor.IntelliPrompt IntelliPrompt 
		{
            get
            {
                return this.syntaxEditor1.IntelliPrompt;
            }
        }

        public ActiproSoftware.SyntaxEditor.Caret Caret
        {
            get
            {
                return this.syntaxEditor1.Caret;
            }
        }

        /// <summary>
        /// Reports the editor's CharsInTab setting; read-only here.
        /// </summary>
        public int TabChars
        { 
            get
            {
                return this.syntaxEditor1.CharsInTab;
            }
        }

        /// <summary>
        /// Sets the database used to look up table and view columns for the column-list prompt;
        /// passing null turns that prompt off again.
        /// </summary>
        public void SetWorkingDatabase(sqldmoTypeLib.Database2 database2)
        {
            m_SQLDatabase2 = database2;
        }

        /// <summary>
        /// Hides or shows the Run toolbar button.
        /// </summary>
        public bool ShowRunButton
        {
            get
            {
                return this.toolBarButtonRun.Visible;
            }
            set
            {
                this.toolBarButtonRun.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the Check Syntax toolbar button, which also controls whether
        /// syntaxButtonClicked can be raised from it.
        /// </summary>
        public bool EnableCheckSyntaxButton
        {
            get
            {
                return this.toolBarButtonCheckSyntax.Enabled;
            }
            set
            {
                this.toolBarButtonCheckSyntax.Enabled = value;
            }
        }

        /// <summary>
        /// Passes straight through to the editor's ReadOnly setting.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.syntaxEditor1.ReadOnly;
            }
            set
            {
                this.syntaxEditor1.ReadOnly = value;
            }
        }

        /// <summary>
        /// Same call the FilePrint action makes.
        /// </summary>
        public void PrintContent()
        {
            this.syntaxEditor1.Print(true); 
        }

        public void PreviewPrintContent()
        {
            this.syntaxEditor1.PrintPreview(); 
        }

        /// <summary>
        /// Signature of the syntaxButtonClicked and runButtonClicked events; the control always
        /// passes itself as sender and empty EventArgs.
        /// </summary>
        public delegate void SyntaxButtonClickedEventHandler(object sender, EventArgs e);

        public delegate void RunButtonClickedEventHandler(object sender, EventArgs e);
	
        // end of class
    }
}
