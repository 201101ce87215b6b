using System;

/// <summary>
/// Progress of a long export: a text and a percentage, handed on to whoever listens.
/// </summary>
public class BackgroundWorkerProgress
{
    public string Info { get; set; }

    public int ProgressPercentage { get; private set; }

    public event Action<int, string> ProgressChanged;

    public void ReportProgress(int percentProgress)
    {
        ProgressPercentage = percentProgress;
        ProgressChanged?.Invoke(percentProgress, Info);
    }
}
