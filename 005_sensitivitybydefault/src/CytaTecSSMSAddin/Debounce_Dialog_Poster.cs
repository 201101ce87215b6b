/*
 * Shows a small window at the bottom-left of the screen's working area that runs a caller-supplied
 * delegate on a SqlWorker and reflects its progress, messages and outcome. The constructor wires
 * the worker's DoWork, ProgressChanged and RunWorkerCompleted events to the handlers here.
 * ShowAndRun shows the form and starts the worker, and btOK can start it again later. The start
 * method switches between a running layout (Cancel visible, marquee moving) and an idle one (OK
 * visible, bar reset). Closing is refused while the worker is busy, and Status and Message hop
 * onto the UI thread when set from elsewhere.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



public partial class ProgressForm : Form
{
  /// <summary>
  /// Returning false from the work delegate makes the run end as cancelled rather than completed.
  /// </summary>
  public delegate bool WorkPredicate( SqlWorker sender);

  private delegate void TextUpdater(string text);

  private SqlWorker worker;
  private WorkPredicate onDoWork;
  private WorkPredicate onCompletion;
  private bool autoClose;


  public ProgressForm()
  {
    InitializeComponent();
  }

  public
  ProgressForm( WorkPredicate onDoSomething, string aTitle)
  : this( onDoSomething, aTitle, false)
  {
  }


  public 
  ProgressForm( WorkPredicate onDoSomething, string aTitle, bool autoCloseWhenFinished)
  : this( onDoSomething, null, aTitle, autoCloseWhenFinished)
  {
  }


  public 
  ProgressForm( WorkPredicate onDoSomething, WorkPredicate onCompletionNonTask, string aTitle, bool autoCloseWhenFinished) 
  {
    // C# field initialisers run before this body, so these assignments replace the texts set on
    // the field declarations.
    this.workInProgressText = ResourceDecryptor.LookupString(27801);
    this.cancelPendingText = ResourceDecryptor.LookupString(27813);
    this.autoClose = autoCloseWhenFinished;
    InitializeComponent();
    this.StartPosition = FormStartPosition.Manual;
        this.Text = aTitle;
    // The form's Size comes from InitializeComponent, so the form must be built first; Bottom
    // minus the height puts the form's lower edge on the working area's lower edge.
    var rect = Screen.GetWorkingArea(this);
        this.Location = new Point(rect.Left,
                                  rect.Bottom - this.Size.Height);
      this.lbTitle.Text = "";
      this.lbTail.Text = "";
    this.onDoWork = onDoSomething;
      this.onCompletion = onCompletionNonTask;

    this.worker = new SqlWorker();
    this.worker.WorkerReportsProgress = true;
        this.worker.WorkerSupportsCancellation = true;
    this.worker.ProgressChanged +=
        new ProgressChangedEventHandler(Worker_ProgressChanged);
    this.worker.RunWorkerCompleted +=
        new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
    this.worker.DoWork +=
        new DoWorkEventHandler(Worker_DoWork);
  }

      /// <summary>
      /// Returning true lets Show display the form without taking focus from the window that
      /// already has it.
      /// </summary>
      protected override bool ShowWithoutActivation
  {
    get { return true; }
  }

  public string Status
  {
    get { return lbTitle.Text; }
    set
    {
      // When set from a non-UI thread, Invoke runs message synchronously on the UI thread;
      // otherwise the label is set directly.
      if (!lbTitle.InvokeRequired)
        message(value);
      else
        Invoke(new TextUpdater(message), new object[] { value });

    }
  }

  public string Message
  {
    get { return this.lbTail.Text; }
    set
    {
      if (!lbTail.InvokeRequired)
        message1(value);
        else
        this.Invoke(new TextUpdater(message1), new object[] { value });
    
      }
  }


  public void StartMarquee()
  {
    progressBar1.Style = ProgressBarStyle.Marquee;
    progressBar1.MarqueeAnimationSpeed = IntConstants.fi(14);
  }

  private void message(string msg)
  {
    this.lbTitle.Text = msg;
  }

  private void message1(string msg)
  {
    this.lbTail.Text = msg;
  }


  /// <summary>
  /// The work delegate receives this same worker as its argument, so it can reach the stored value
  /// there.
  /// </summary>
  public void SetWorkerArgument(object dataset)
  {
    worker.Payload = dataset;
  }

  public void ShowAndRun()
  {
    // DoEvents lets the newly shown form paint before the background work begins.
    this.Show(VsServiceAccessor.MainShellWindow);
    Application.DoEvents();
    this.worker.RunWorkerAsync();
  } 


  // Worker starts the long operation
  private void Worker_DoWork( object sender, DoWorkEventArgs e)
  {
    // This runs on the worker's background thread, so controls may only be changed through Status
    // and Message.
    bool success = onDoWork(sender as SqlWorker);

    if (!success)  e.Cancel = true;
  }
  // Worker complete, update UI
  private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
  {

    // Cancellation is checked before errors, and only a run with neither calls onCompletion and
    // fills the bar.
    if (e.Cancelled)
    {
      lbSpecial.Text = ResourceDecryptor.LookupString(27671);
      start(false);
      return;
    }

    if (e.Error != null)
    {
      lbSpecial.Text = ResourceDecryptor.LookupString(27660) + e.Error.Message.ToString().Replace(System.Environment.NewLine, ResourceDecryptor.LookupString(27652));
      start(false);
      TraceLog.LogError(ResourceDecryptor.LookupString(27706), sender.ToString() + ResourceDecryptor.LookupString(27739) + e.ToString(), e.Error);
      return;
    }

        onCompletion?.Invoke(sender as SqlWorker);

        lbSpecial.Text = ResourceDecryptor.LookupString(27737);

    start(false);
    // start(false) has just reset the bar to Minimum; setting Maximum afterwards leaves it full to
    // show completion.
    progressBar1.Value = progressBar1.Maximum;
    if (this.autoClose == true)
    {
      Close();
    }
    else
        this.Focus();
  }
  // Update UI progress bar
  private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
  {
        // ProgressBar throws if Value falls outside Minimum..Maximum. Empty worker texts are
        // skipped, so the labels keep their last text.
        progressBar1.Value = e.ProgressPercentage;
        if (!string.IsNullOrEmpty(worker.Message))
        this.Status = worker.Message;
        if (!string.IsNullOrEmpty(worker.Detail))
            this.Message = worker.Detail;
  }

  private void btOK_Click(object sender, EventArgs e)
  {
    // A restart is refused while an earlier cancellation is still winding down.
    if (worker.CancellationPending && worker.IsBusy)
    { MessageBox.Show(cancelPendingText, ResourceDecryptor.LookupString(27735), MessageBoxButtons.OK, (MessageBoxIcon)IntConstants.fi(56));
      return;
    }
    worker.RunWorkerAsync();
    progressBar1.Value = 0;
    start(true);
    lbSpecial.Text = ResourceDecryptor.LookupString(27771);
  }


  private void btClose_Click(object sender, EventArgs e)
  {
    // Once a cancel has been requested, further clicks are ignored.
    if (worker.CancellationPending)
      return;

    worker.CancelAndRelease();
    worker.CancelAsync();
    start(false);
    lbSpecial.Text = ResourceDecryptor.LookupString(27766);
  }


  /// <summary>
  /// true gives the running layout, false the idle layout with the bar back at Minimum and the
  /// marquee stopped.
  /// </summary>
  private void start(bool engage)
  {
    btOK.Visible = !engage;
    btCancel.Visible = engage;
    if (engage)
    {
      btCancel.Focus();
      progressBar1.MarqueeAnimationSpeed = IntConstants.fi(14);
      return;
    }

    btOK.Focus();
    progressBar1.Value = progressBar1.Minimum;
    progressBar1.MarqueeAnimationSpeed = 0;
  }

      // trying to close during
      private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
      {

          // Closing while busy is always cancelled; a visible Cancel button means work is still
          // running, while a visible OK button means a cancel is pending.
          if (!worker.IsBusy)
              return;

          if (btCancel.Visible)
          {
              MessageBox.Show(workInProgressText, ResourceDecryptor.LookupString(27747), MessageBoxButtons.OK, (MessageBoxIcon)IntConstants.fi(56));
              e.Cancel = true;
              return;
          }

          if (worker.IsBusy && btOK.Visible)
          {
              MessageBox.Show(cancelPendingText, ResourceDecryptor.LookupString(27747), MessageBoxButtons.OK, (MessageBoxIcon)IntConstants.fi(56));
              e.Cancel = true;
          }
      }

  }
