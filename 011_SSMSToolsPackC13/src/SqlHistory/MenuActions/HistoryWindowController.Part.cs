using EnvDTE80;

/// <summary>The rest of C13HistoryWindowController: the tool window it controls and the history grid shown in it.</summary>
sealed partial class C13HistoryWindowController
{
    public C13HistoryWindowController(FilterableGrid grid, Window2 window)
    {
        this.defaultObject = grid;
        this.defaultWindow = window;
        this.defaultTextViewIsActive = window != null;
    }
}
