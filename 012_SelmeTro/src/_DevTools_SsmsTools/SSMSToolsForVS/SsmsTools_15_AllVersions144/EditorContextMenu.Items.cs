using System.Windows.Forms;

/// <summary>
/// The other half of <see cref="HistoryCopyMenu"/>: its items, each bound to its handler. The menu goes on the
/// SQL history window's query grid and text boxes: the text of the box, or the query of the grid's selected row, is
/// copied to the clipboard, replaces the active query window's text, or is put at the start, the end or the caret
/// of the active document.
/// </summary>
internal sealed partial class HistoryCopyMenu
{
	public HistoryCopyMenu()
	{
		InitializeComponent();
		Name = "editorContextMenu";
		toolStripItemCopy = Item("toolStripItemCopy", "Copy", ToolStripItemCopy_Click);
		toolStripItemCopyNewWindow = Item("toolStripItemCopyNewWindow", "Copy to Active Window", ToolStripItemCopyToActiveWindow_Click);
		toolStripItemAppendResults = Item("toolStripItemAppendResults", "Insert at Start of Document", ToolStripItemAppendResults_Click);
		toolStripItemAppendSelection = Item("toolStripItemAppendSelection", "Append to End of Document", ToolStripItemAppendSelection_Click);
		toolStripItemInsertSelection = Item("toolStripItemInsertSelection", "Insert at Cursor", ToolStripItemInsertSelection_Click);
		toolStripItemCopyAll = Item("toolStripItemCopyAll", "Replace Document Text", ToolStripItemReplaceDocument_Click);
	}

	private ToolStripMenuItem Item(string name, string text, System.EventHandler click)
	{
		ToolStripMenuItem item = new ToolStripMenuItem(text) { Name = name };
		item.Click += click;
		Items.Add(item);
		return item;
	}
}
