using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using EnvDTE;
using EnvDTE80;

/// <summary>
/// The SQL history's start: its file logger, its buffer, the current-window tool window and its commands, its
/// menu and toolbar, and the hook that logs each query before Query.Execute runs it.
/// </summary>
public partial class SqlHistoryController
{
    private CommandEvents executeEvents;
    private readonly Queue<string> outputMessages = new Queue<string>();
    private BackgroundWorker outputWorker;
    // The query each window runs: its row in the current-window list is keyed by it (and the start time).
    private readonly Dictionary<IntPtr, string> _queriesByHWnd = new Dictionary<IntPtr, string>();

    protected internal override void Start()
    {
        _timesByHWnd = new Dictionary<IntPtr, DateTime>();
        myLogger = new ActionLogger();
        myLogBuffer = new ActionLogBuffer();
        myLogBuffer.Sink = WriteToOutput;
        myToolWindow = new ToolWindowController(Host);
        myWindowCommands = new WindowCommandSet(Host, myToolWindow);
        RegisterCommands();
        RegisterToolbarCommand();
        executeEvents = Host.QueryExecuteEvents();
        executeEvents.BeforeExecute += (string guid, int id, object customIn, object customOut, ref bool cancel) =>
            OnBeforeQueryExecute(guid, id, ref customIn, ref customOut, ref cancel);
        executeEvents.AfterExecute += (guid, id, customIn, customOut) => LogEnd();
    }

    /// <summary>The query of the active window has run: its end record goes to the logs.</summary>
    private void LogEnd()
    {
        Window w = _applicationObject.Dte.ActiveWindow;
        DateTime started;
        if (w == null || !_timesByHWnd.TryGetValue(w.HWnd, out started))
        {
            return;
        }
        _timesByHWnd.Remove(w.HWnd);
        string query;
        _queriesByHWnd.TryGetValue(w.HWnd, out query);
        _queriesByHWnd.Remove(w.HWnd);
        FolderEntry end = new FolderEntry { Created = started, Modified = DateTime.Now, IsPinned = true, SortOrder = w.HWnd, Name = w.Caption, Path = "", Position = query };
        if (SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance().CurrentWindowHistoryEnabled)
        {
            myToolWindow.Track(end);
        }
        myLogger.Log(end);
        myLogBuffer.Record(end);
    }

    private void WriteToOutput(IList<FolderEntry> entries)
    {
        lock (outputMessages)
        {
            foreach (FolderEntry entry in entries)
            {
                outputMessages.Enqueue(entry.Created.ToString("yyyy-MM-dd HH:mm:ss") + " " + entry.Filter + " " + entry.Path);
            }
        }
        if (outputWorker == null)
        {
            outputWorker = new BackgroundWorker();
            outputWorker.DoWork += BWorker_DoWork;
        }
        if (!outputWorker.IsBusy)
        {
            outputWorker.RunWorkerAsync();
        }
    }

    /// <summary>Writes the queued history lines to the "SSMS Tools Pack History" pane of the output window.</summary>
    private void AddLogMessagesToOutputWindow()
    {
        StringBuilder text = new StringBuilder();
        lock (outputMessages)
        {
            while (outputMessages.Count > 0)
            {
                text.AppendLine(outputMessages.Dequeue());
            }
        }
        if (text.Length == 0)
        {
            return;
        }
        OutputWindowPanes panes = _applicationObject.Dte.ToolWindows.OutputWindow.OutputWindowPanes;
        OutputWindowPane pane;
        try
        {
            pane = panes.Item("SSMS Tools Pack History");
        }
        catch (ArgumentException)
        {
            pane = panes.Add("SSMS Tools Pack History");
        }
        pane.OutputString(text.ToString());
    }
}
