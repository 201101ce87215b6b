using System;
using System.Diagnostics;
using System.IO;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// SQL history: every query SSMS executes (Query.Execute not cancelled) is recorded with its text, connection, user,
/// time and duration, and handed to the history file writer (and to the history database batcher, whose queue is
/// written when SSMS closes); the open SQL
/// tabs are saved on their timer. The history folders default to the add-in's data folder.
/// </summary>
internal sealed class SqlHistoryRecorder
{
    private readonly SelmeTroHost host;
    private readonly ActionLogWriter2 fileWriter;
    private readonly SqlHistoryBatcher databaseWriter;
    private readonly TabAutoSaver tabSaver;
    private readonly CommandEvents executeEvents;
    private readonly DTEEvents shellEvents;
    private readonly Stopwatch duration = new Stopwatch();
    private string statement;
    private bool cancelled;

    public SqlHistoryRecorder(SelmeTroHost host)
    {
        this.host = host;
        HistoryLoggerSettings settings = HistoryLoggerSettings.a();
        string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SSMS Tools Pack");
        if (string.IsNullOrEmpty(settings.FileSaveMainPath))
        {
            settings.FileSaveMainPath = Path.Combine(dataFolder, "SqlHistory");
        }
        if (string.IsNullOrEmpty(settings.TabContentSaveMainPath))
        {
            settings.TabContentSaveMainPath = Path.Combine(dataFolder, "TabHistory");
        }
        fileWriter = new ActionLogWriter2();
        databaseWriter = new SqlHistoryBatcher();
        tabSaver = new TabAutoSaver();
        Command execute = host.Dte.Commands.Item("Query.Execute");
        executeEvents = host.Dte.Events.get_CommandEvents(execute.Guid, execute.ID);
        executeEvents.BeforeExecute += OnBeforeExecute;
        executeEvents.AfterExecute += OnAfterExecute;
        shellEvents = host.Dte.Events.DTEEvents;
        shellEvents.OnBeginShutdown += databaseWriter.Shutdown;
    }

    public TabAutoSaver TabSaver => tabSaver;

    private void OnBeforeExecute(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
    {
        cancelled = cancelDefault;
        TextDocument document = Doublet.GetTextDocument(host.Dte.ActiveWindow);
        statement = document == null ? null
            : document.Selection.Text.Length > 0 ? document.Selection.Text : document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
        duration.Restart();
    }

    private void OnAfterExecute(string guid, int id, object customIn, object customOut)
    {
        duration.Stop();
        if (cancelled || string.IsNullOrWhiteSpace(statement))
        {
            return;
        }
        var connection = host.SqlWindows.CurrentConnection;
        SqlHistoryEntry entry = new SqlHistoryEntry
        {
            a = DateTime.Now,
            c = connection == null ? "" : "Data Source=" + connection.ServerName + ";Initial Catalog=" + UIConnectionInfoUtil.GetDatabaseName(connection),
            d = duration.Elapsed.TotalMilliseconds.ToString(System.Globalization.CultureInfo.InvariantCulture),
            e = statement,
            f = connection == null || string.IsNullOrEmpty(connection.UserName) ? Environment.UserName : connection.UserName,
            h = connection == null ? "local" : string.Concat(connection.ServerName.Split(Path.GetInvalidFileNameChars())),
            j = false
        };
        fileWriter.Log(entry);
        databaseWriter.Enqueue(entry);
    }
}
