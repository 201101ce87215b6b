using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The rest of SqlHistoryAddIn: its start-up work, the history writer (files), the batcher (database), the
/// current-window history tool window and the commands behind its menu.
/// </summary>
public partial class SqlHistoryAddIn
{
    private void RunBackgroundWork()
    {
        this._actionLogWriter = new ActionLogWriter();
        this._actionLogBatcher = new ActionLogBatcher();
        EnvDTE80.Window2 window = Shell.CreateToolWindow("Query History", out SearchGridControl grid);
        this._historyWindow = new HistoryWindowController(window, grid);
        this._commandHandler = new CommandHandler(Shell, grid);
        this._historyWindow.SetWindowVisible(ActionLoggerSettings.Instance().CurrentWindowHistoryStartUpVisibility);
    }
}
