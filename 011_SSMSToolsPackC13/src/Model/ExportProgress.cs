using System.ComponentModel;

/// <summary>
/// The background worker of the export and search jobs: <c>f</c> (also read as <c>Payload</c>) carries the job's
/// argument in and its text out, <c>g</c> the status line, <c>h</c> the header, <c>i</c> the percentage done.
/// </summary>
public sealed class ExportProgress : BackgroundWorker
{
    public ExportProgress()
    {
        WorkerReportsProgress = true;
        WorkerSupportsCancellation = true;
    }

    public object f;

    public string g;

    public string h;

    public int i;

    public object Result;

    public object Payload
    {
        get { return f; }
        set { f = value; }
    }
}
