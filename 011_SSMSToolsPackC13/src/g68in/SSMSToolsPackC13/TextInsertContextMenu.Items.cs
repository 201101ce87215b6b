using System.Windows.Forms;

/// <summary>
/// The items of the text-insert context menu of a found query (its text box or its cell): copy it, put it into the
/// other query window, at the start, end or cursor of the active query window, or replace that window's text with it.
/// </summary>
internal sealed partial class TextInsertContextMenu
{
	public TextInsertContextMenu()
	{
		InitializeComponent();
		copyToClipboardMenuItem = new ToolStripMenuItem("Copy to Clipboard", null, CopyToClipboard_Click) { Name = "copyToClipboardMenuItem" };
		replaceWindowMenuItem = new ToolStripMenuItem("Replace Text of the Other Query Window", null, ReplaceWindow_Click) { Name = "replaceWindowMenuItem" };
		insertAtStartMenuItem = new ToolStripMenuItem("Insert at Start", null, InsertAtStart_Click) { Name = "insertAtStartMenuItem" };
		insertAtEndMenuItem = new ToolStripMenuItem("Insert at End", null, InsertAtEnd_Click) { Name = "insertAtEndMenuItem" };
		insertAtCursorMenuItem = new ToolStripMenuItem("Insert at Cursor", null, InsertAtCursor_Click) { Name = "insertAtCursorMenuItem" };
		replaceDocumentMenuItem = new ToolStripMenuItem("Replace Query Window Text", null, ReplaceDocument_Click) { Name = "replaceDocumentMenuItem" };
		Items.AddRange(new ToolStripItem[] { copyToClipboardMenuItem, replaceWindowMenuItem, insertAtStartMenuItem, insertAtEndMenuItem, insertAtCursorMenuItem, replaceDocumentMenuItem });
	}
}
