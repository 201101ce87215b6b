/// <summary>
/// Extends BackgroundWorker with a caller-set argument, label and status text, and a progress
/// percentage copied from its own ProgressChanged events. A resource to stop is registered with
/// SetCancelTarget. Cancel calls Cancel on that resource when it is a SqlCommand, then disposes it
/// and clears the reference. Dispose releases any target still held before disposing the base
/// worker.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class CancellableWorker : System.ComponentModel.BackgroundWorker {

    public CancellableWorker() {
        this.ProgressPercent = 0;
        this.Label = "";
        this.Status = "";
        // Subscribing here keeps ProgressPercent in step with each reported progress value, so
        // ReportProgress(40) leaves ProgressPercent at 40.
        ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnProgressChanged);
    }

    private System.IDisposable cancelTarget;
    private object argument;
    private string label;
    private string status;
    private int progressPercent;

    private void OnProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
        this.ProgressPercent = e.ProgressPercentage;
    }

    public object Argument {
        get {
            return argument;
        }
        set {
            argument = value;
        }
    }

    public string Label {
        get {
            return label;
        }
        set {
            label = value;
        }
    }

    public string Status {
        get {
            return status;
        }
        set {
            status = value;
        }
    }

    public int ProgressPercent {
        get {
            return this.progressPercent;
        }
        set {
            this.progressPercent = value;
        }
    }

    public void SetCancelTarget(System.IDisposable target) {
        cancelTarget = target;
    }

    public void Cancel() {
        if (cancelTarget != null) {
            System.Data.SqlClient.SqlCommand command = cancelTarget as System.Data.SqlClient.SqlCommand;

            if (command != null) {
                command.Cancel();
            }

            // Clearing the field after disposal makes a second Cancel, or the later Dispose, skip
            // the target instead of disposing it again.
            cancelTarget.Dispose();
            cancelTarget = null;
        }
    }

    protected override void Dispose(bool disposing) {
        if (cancelTarget != null) {
            cancelTarget.Dispose();
            cancelTarget = null;
        }

        base.Dispose(disposing);
    }
}
