using EnvDTE80;

/// <summary>The rest of HistoryWindowController: the tool window and grid it is made with.</summary>
internal sealed partial class HistoryWindowController
{
    public HistoryWindowController(Window2 toolWindow, SearchGridControl grid)
    {
        this.toolWindow = toolWindow;
        this.gridControl = grid;
    }
}
