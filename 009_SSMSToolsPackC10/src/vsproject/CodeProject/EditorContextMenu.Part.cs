using System;
using System.Windows.Forms;
using EnvDTE;

/// <summary>
/// The rest of EditorContextMenu: its items (copy the query of the row, put it before or after the active query,
/// select every row, put it in place of the active query, with a GO after it) and their handlers.
/// </summary>
internal sealed partial class EditorContextMenu
{
    public EditorContextMenu()
    {
        InitializeComponent();
        this.menuCopy = new ToolStripMenuItem("Copy", null, ClickEventHandler) { Name = "menuCopy" };
        this.menuInsertLeft = new ToolStripMenuItem("Insert before the query", null, InsertLeftEventHandler) { Name = "menuInsertLeft" };
        this.menuInsertRight = new ToolStripMenuItem("Insert after the query", null, InsertRightEventHandler) { Name = "menuInsertRight" };
        this.menuSelectAll = new ToolStripMenuItem("Select all", null, SelectAllEventHandler) { Name = "menuSelectAll" };
        this.menuReplaceSelectedQueryText = new ToolStripMenuItem("Replace the query", null, ReplaceEventHandler) { Name = "menuReplaceSelectedQueryText" };
        this.menuReplaceSelectedQueryTextAddGO = new ToolStripMenuItem("Replace the query, add GO", null, ReplaceAddGoEventHandler) { Name = "menuReplaceSelectedQueryTextAddGO" };
        this.Items.AddRange(new ToolStripItem[] { this.menuCopy, this.menuInsertLeft, this.menuInsertRight, this.menuSelectAll, this.menuReplaceSelectedQueryText, this.menuReplaceSelectedQueryTextAddGO });
    }

    private void SelectAllEventHandler(object sender, EventArgs ea)
    {
        (SourceControl as DataGridView)?.SelectAll();
        (SourceControl as TextBoxBase)?.SelectAll();
    }

    private void ReplaceAddGoEventHandler(object sender, EventArgs ea)
    {
        Window window = HostServices.WindowService.GetActiveWindow();
        if (window != null)
        {
            InsertTextIntoDocument(GetCellText() + Environment.NewLine + "GO" + Environment.NewLine, window.Document);
        }
    }
}
