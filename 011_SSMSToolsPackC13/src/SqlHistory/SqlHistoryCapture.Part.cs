using System.Linq;

/// <summary>
/// The rest of SqlHistoryCapture: at start it creates the history pipeline (the XML file writer, the database flusher,
/// the current-window history tool window, the editor session); <c>c</c> writes what is still queued.
/// </summary>
public partial class SqlHistoryCapture
{
    public override void Start()
    {
        logWriter = new C13ActionLogWriter();
        logFlusher = new ActionLogFlusher();
        historyWindow = new C13HistoryWindowController(Host.ToolWindow<FilterableGrid>(), Host.ToolWindowOf<FilterableGrid>());
        editorSession = new EditorSession(Host.DTE2);
    }

    private void c()
    {
        logWriter.Stop();
        logFlusher.StopTimer();
    }
}
