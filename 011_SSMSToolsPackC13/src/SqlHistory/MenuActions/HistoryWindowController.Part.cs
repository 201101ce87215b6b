using EnvDTE80;

/// <summary>The rest of HistoryWindowController: the tool window it controls and the history grid shown in it.</summary>
sealed partial class HistoryWindowController
{
    public HistoryWindowController(FilterableGrid grid, Window2 window)
    {
        this.defaultObject = grid;
        this.defaultWindow = window;
        this.defaultTextViewIsActive = window != null;
    }
}
