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

/// <summary>
/// The tab sessions: the texts of the open query windows saved in a session folder (TabSessionsSaveMainPath,
/// yyyyMMdd_HHmmss, a file per window named after its caption) when SSMS shuts down; the viewer shows the newest.
/// </summary>
public partial class SqlHistoryAddIn
{
    internal void SaveTabSessions()
    {
        string folder = System.IO.Path.Combine(ActionLoggerSettings.Instance().TabSessionsSaveMainPath, System.DateTime.Now.ToString("yyyyMMdd_HHmmss"));
        int index = 0;
        foreach (EnvDTE.Window window in Shell.Dte.Windows)
        {
            EnvDTE.TextDocument document = Tie.GetTextDocument(window);
            if (document != null)
            {
                System.IO.Directory.CreateDirectory(folder);
                string text = document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
                System.IO.File.WriteAllText(System.IO.Path.Combine(folder, (++index).ToString("000") + " " + window.Caption), text);
            }
        }
    }

    /// <summary>The windows of the newest saved session: caption and text.</summary>
    internal static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> LastTabSession()
    {
        string root = ActionLoggerSettings.Instance().TabSessionsSaveMainPath;
        string last = System.IO.Directory.Exists(root) ? System.Linq.Enumerable.LastOrDefault(System.Linq.Enumerable.OrderBy(System.IO.Directory.GetDirectories(root), d => d)) : null;
        if (last == null)
        {
            yield break;
        }
        foreach (string file in System.Linq.Enumerable.OrderBy(System.IO.Directory.GetFiles(last), f => f))
        {
            yield return new System.Collections.Generic.KeyValuePair<string, string>(System.IO.Path.GetFileName(file).Substring(4), System.IO.File.ReadAllText(file));
        }
    }
}
