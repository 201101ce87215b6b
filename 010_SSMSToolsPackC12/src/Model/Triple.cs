using System.ComponentModel;

/// <summary>
/// A background worker that carries its job's input and result (Payload, also named f and Output), its status
/// text (Status, also g), a detail line, the progress it reports (ProgressKind, also i) and a tag.
/// </summary>
public class Triple : BackgroundWorker
{
    public Triple()
    {
        WorkerReportsProgress = true;
        WorkerSupportsCancellation = true;
    }

    public object Payload { get; set; }

    public object f
    {
        get { return Payload; }
        set { Payload = value; }
    }

    public object Output
    {
        get { return Payload; }
        set { Payload = value; }
    }

    public string Status { get; set; }

    public string g
    {
        get { return Status; }
        set { Status = value; }
    }

    public string Detail { get; set; }

    public int ProgressKind { get; set; }

    public int i
    {
        get { return ProgressKind; }
        set { ProgressKind = value; }
    }

    public object Tag { get; set; }
}
