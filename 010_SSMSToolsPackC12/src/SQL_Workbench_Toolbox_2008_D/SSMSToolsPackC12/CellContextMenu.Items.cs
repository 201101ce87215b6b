using System.Windows.Forms;

/// <summary>
/// The items of the context menu of a query text or a found query's cell: copy it, open it in a new query window,
/// put it at the top, bottom or cursor of the active query window, or replace that window's text with it.
/// </summary>
internal sealed partial class CellContextMenu
{
    public CellContextMenu()
    {
        this.copyMenuItem = new ToolStripMenuItem("Copy", null, this.OnCopyClick) { Name = "copyMenuItem" };
        this.newWindowMenuItem = new ToolStripMenuItem("Open in New Query Window", null, this.OnNewWindowClick) { Name = "newWindowMenuItem" };
        this.insertAtTopMenuItem = new ToolStripMenuItem("Insert at Top", null, this.OnInsertAtTopClick) { Name = "insertAtTopMenuItem" };
        this.appendAtBottomMenuItem = new ToolStripMenuItem("Append at Bottom", null, this.OnAppendAtBottomClick) { Name = "appendAtBottomMenuItem" };
        this.insertAtCursorMenuItem = new ToolStripMenuItem("Insert at Cursor", null, this.OnInsertAtCursorClick) { Name = "insertAtCursorMenuItem" };
        this.replaceMenuItem = new ToolStripMenuItem("Replace Query Window Text", null, this.OnReplaceClick) { Name = "replaceMenuItem" };
        this.Items.AddRange(new ToolStripItem[] { this.copyMenuItem, this.newWindowMenuItem, this.insertAtTopMenuItem, this.appendAtBottomMenuItem, this.insertAtCursorMenuItem, this.replaceMenuItem });
    }
}
