using System;
using System.ComponentModel;

/// <summary>
/// A feature's background work: a work method and a completion method of the feature (<c>bool M(SelmeTroTriple)</c>),
/// one payload handed from the caller to the work and from the work to the completion (<see cref="f"/>, also read
/// as Payload, UserState and State), and a status text (<see cref="g"/>, also StatusText) with progress <see cref="i"/>.
/// Made without a work method, it is a plain background worker whose owner handles DoWork.
/// </summary>
public class SelmeTroTriple : BackgroundWorker
{
    private readonly Func<SelmeTroTriple, bool> work;

    private readonly Func<SelmeTroTriple, bool> completed;

    public SelmeTroTriple(Func<SelmeTroTriple, bool> work, Func<SelmeTroTriple, bool> completed, object payload)
    {
        this.work = work;
        this.completed = completed;
        f = payload;
        WorkerReportsProgress = true;
        WorkerSupportsCancellation = true;
        ProgressChanged += (sender, e) => i = e.ProgressPercentage;
        if (work != null)
        {
            DoWork += (sender, e) => e.Result = work(this);
            RunWorkerCompleted += (sender, e) => Complete(e.Error, e.Cancelled || !(e.Result is bool done && done));
        }
    }

    public object f { get; set; }

    public string g { get; set; }

    public int i { get; set; }

    public object Payload { get => f; set => f = value; }

    public object UserState { get => f; set => f = value; }

    public object State => f;

    public string StatusText { get => g; set => g = value; }

    public string StatusDetail { get; set; }

    public Exception Error { get; private set; }

    public bool Succeeded { get; private set; }

    /// <summary>Runs the work and then the completion on the calling thread.</summary>
    public bool RunNow()
    {
        bool done;
        try
        {
            done = work(this);
        }
        catch (Exception e)
        {
            Complete(e, true);
            throw;
        }
        Complete(null, !done || CancellationPending);
        return Succeeded;
    }

    private void Complete(Exception error, bool cancelled)
    {
        Error = error;
        Succeeded = error == null && !cancelled && (completed == null || completed(this));
    }
}
