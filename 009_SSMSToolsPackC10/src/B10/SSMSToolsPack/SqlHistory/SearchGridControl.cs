using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The grid of the current-window history tool window: one row per executed query (query, time, window,
/// connection), with the query context menu, and the editor views it follows.
/// </summary>
public class SearchGridControl : DataGridView
{
    private readonly List<IVsTextView> views = new List<IVsTextView>();

    public SearchGridControl()
    {
        this.AllowUserToAddRows = false;
        this.ReadOnly = true;
        this.Columns.Add("Command", "Query");
        this.Columns.Add("ExecutedAt", "Executed at");
        this.Columns.Add("FileName", "Window");
        this.Columns.Add("ExecutedBy", "Connection");
        this.ContextMenuStrip = new EditorContextMenu();
    }

    public void AddRow(ActionLogEntry entry)
    {
        int index = this.Rows.Add(entry.Command, entry.ExecutedAt, entry.FileName, entry.ExecutedBy);
        this.Rows[index].DefaultCellStyle.BackColor = entry.ConnectionInfo;
        this.Rows[index].Tag = entry;
    }

    public void AttachToView(IVsTextView view)
    {
        this.views.Add(view);
    }

    public void DetachFromView(IVsTextView view)
    {
        this.views.Remove(view);
    }
}
