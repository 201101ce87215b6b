/*
 * Shows a progress window that does not take focus, placed at the bottom-left of the screen's
 * working area, and runs a caller-supplied predicate on a background SqlCommandWorker. The
 * constructor connects the worker's DoWork, ProgressChanged and RunWorkerCompleted events to
 * private handlers, and Start then shows the window and launches the work. Progress reports copy
 * the worker's Title and Status into the detail and message labels. On completion the window
 * either reports a cancel or an error, or runs the optional completed callback and may close
 * itself. SetRunningState shows either the OK or the Cancel button, depending on whether work is
 * running, and closing is refused while the worker is busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class ProgressForm : Form
{

    public string Message
    {
        get { return messageLabel.Text; }
        set
        {
            // When set from another thread, the value goes through Invoke, so the label is only
            // changed on its own thread; the caller blocks until UpdateMessageText has run.
            if (messageLabel.InvokeRequired)
            {
                Invoke(new TextUpdater(UpdateMessageText), new object[] { value });
            }
            else
            {
                UpdateMessageText(value);
            }
        }
    }

    public string Detail
    {
        get { return detailLabel.Text; }
        set
        {
            // Uses the same marshalling as Message, but for the detail label.
            if (detailLabel.InvokeRequired)
            {
                Invoke(new TextUpdater(UpdateDetailText), new object[] { value });
            }
            else
            {
                UpdateDetailText(value);
            }
        }
    }



    public ProgressForm()
    {
        InitializeComponent();
    }

    private SqlCommandWorker worker;
    private bool closeOnCompletion;
    private IContainer components;
    private ProgressBar progressBar;
    private Label detailLabel;
    private Label messageLabel;
    private Label statusLabel;
    private Button okButton;
    private Button cancelButton;
    private Panel panel;
    private string busyCloseMessage = StringTable.fe(12015);

    public ProgressForm(ProgressForm.WorkPredicate work, string title) : this(work, title, false)
    {
    }

    public ProgressForm(ProgressForm.WorkPredicate work, string title, bool closeOnCompletion) : this(work, null, title, closeOnCompletion)
    {
    }

    /// <summary>
    /// The other work constructors chain here with a null completed callback. The two-argument
    /// constructor also passes closeOnCompletion as false.
    /// </summary>
    public ProgressForm(ProgressForm.WorkPredicate work, ProgressForm.WorkPredicate completed, string title, bool closeOnCompletion)
    {
        busyCloseMessage = StringTable.fe(11897);
        cancelPendingMessage = StringTable.fe(11813);
        this.closeOnCompletion = closeOnCompletion;
        InitializeComponent();
        StartPosition = FormStartPosition.Manual;
        Text = title;
        Rectangle workingArea = Screen.GetWorkingArea(this);
        // The height comes from InitializeComponent, so the form sits flush on the working area's
        // bottom edge. For example, a bottom of 1040 and a height of 200 give a top of 840.
        Location = new Point(workingArea.Left, workingArea.Bottom - Size.Height);
        detailLabel.Text = "";
        messageLabel.Text = "";
        workCallback = work;
        completedCallback = completed;
        worker = new SqlCommandWorker();
        // These settings enable the progress reports and cancel requests that OnProgressChanged
        // and OnCancelClick depend on.
        worker.WorkerReportsProgress = true;
        worker.WorkerSupportsCancellation = true;
        worker.ProgressChanged += OnProgressChanged;
        worker.RunWorkerCompleted += OnRunWorkerCompleted;
        worker.DoWork += OnDoWork;
    }

    private string cancelPendingMessage = StringTable.fe(11947);

    /// <summary>
    /// Showing this window does not take focus away from the active window.
    /// </summary>
    protected override bool ShowWithoutActivation => true;

    private ProgressForm.WorkPredicate workCallback;
    private ProgressForm.WorkPredicate completedCallback;

    public void ConfigureMarquee()
    {
        progressBar.Style = (ProgressBarStyle)IntConstants.fi(5);
        progressBar.MarqueeAnimationSpeed = IntConstants.fi(14);
    }

    private void UpdateMessageText(string text)
    {
        messageLabel.Text = text;
    }

    private void UpdateDetailText(string text)
    {
        detailLabel.Text = text;
    }

    /// <summary>
    /// The worker is what gets passed to the predicate, so an argument set here before Start is
    /// available to the work.
    /// </summary>
    public void SetWorkerArgument(object argument)
    {
        worker.Argument = argument;
    }

    /// <summary>
    /// Shows the form owned by the main shell window, then starts the worker. DoEvents lets pending
    /// messages, such as painting the new window, run before returning.
    /// </summary>
    public void Start()
    {
        Show(ShellServices.MainShellWindow);
        worker.RunWorkerAsync();
        Application.DoEvents();
    }

    /// <summary>
    /// A false return from the work predicate marks the run as cancelled, and OnRunWorkerCompleted
    /// then reports it the same way as a user cancel.
    /// </summary>
    private void OnDoWork(object sender, DoWorkEventArgs e)
    {
        if (!workCallback.Invoke(sender as SqlCommandWorker))
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Cancellation is checked first and errors second. The completed callback runs only when
    /// neither happened.
    /// </summary>
    private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Cancelled)
        {
            statusLabel.Text = StringTable.fe(11763);
            SetRunningState(false);
            return;
        }
        if (e.Error != null)
        {
            // Line breaks in the error text are replaced, so the message fits in the single status
            // label.
            statusLabel.Text = StringTable.fe(11658) + e.Error.Message.ToString().Replace(Environment.NewLine, StringTable.fe(11650));
            SetRunningState(false);
            Logger.LogError(StringTable.fe(11652), sender.ToString() + StringTable.fe(11687) + e.ToString(), e.Error);
            return;
        }
        if (completedCallback != null)
        {
            completedCallback.Invoke(sender as SqlCommandWorker);
        }
        statusLabel.Text = StringTable.fe(11705);
        // Without closeOnCompletion, the window stays open and takes focus so the final status can
        // be read.
        if (closeOnCompletion)
        {
            progressBar.Value = progressBar.Maximum;
            SetRunningState(false);
            Close();
            return;
        }
        Focus();
    }

    private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // ProgressPercentage is assigned directly, so it must lie between the bar's Minimum and
        // Maximum. An empty Title or Status leaves that label's text unchanged.
        progressBar.Value = e.ProgressPercentage;
        if (!string.IsNullOrEmpty(worker.Title))
        {
            Detail = worker.Title;
        }
        if (!string.IsNullOrEmpty(worker.Status))
        {
            Message = worker.Status;
        }
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        // A restart is refused while a cancelled run is still busy. Otherwise the same work
        // predicate runs again and the UI switches to the running state.
        if (worker.CancellationPending && worker.IsBusy)
        {
            MessageBox.Show(cancelPendingMessage, StringTable.fe(11699), MessageBoxButtons.OK, (MessageBoxIcon)IntConstants.fi(56));
            return;
        }
        worker.RunWorkerAsync();
        statusLabel.Text = StringTable.fe(11591);
        SetRunningState(true);
        progressBar.Value = 0;
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        // A repeated click during a pending cancel does nothing. The buttons switch back
        // immediately, without waiting for the worker to finish.
        if (worker.CancellationPending)
        {
            return;
        }
        worker.CancelCommand();
        worker.CancelAsync();
        SetRunningState(false);
        statusLabel.Text = StringTable.fe(11600);
    }

    /// <summary>
    /// Running shows Cancel and animates the marquee. Idle shows OK, resets the bar to Minimum and
    /// stops the animation by setting the speed to 0.
    /// </summary>
    private void SetRunningState(bool running)
    {
        okButton.Visible = !running;
        cancelButton.Visible = running;
        if (running)
        {
            cancelButton.Focus();
            progressBar.MarqueeAnimationSpeed = IntConstants.fi(14);
            return;
        }
        okButton.Focus();
        progressBar.Value = progressBar.Minimum;
        progressBar.MarqueeAnimationSpeed = 0;
    }

    /// <summary>
    /// An idle worker always allows closing. While the worker is busy, a visible Cancel button
    /// means work is running and a visible OK button means a cancel is still pending; in either
    /// case a message is shown and the close is blocked.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (!worker.IsBusy)
        {
            return;
        }
        if (cancelButton.Visible)
        {
            MessageBox.Show(busyCloseMessage, StringTable.fe(11631), MessageBoxButtons.OK, (MessageBoxIcon)IntConstants.fi(56));
            e.Cancel = true;
            return;
        }
        if (worker.IsBusy && okButton.Visible)
        {
            MessageBox.Show(cancelPendingMessage, StringTable.fe(11631), MessageBoxButtons.OK, (MessageBoxIcon)IntConstants.fi(56));
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Disposes the container for designer components, but only when managed resources are being
    /// released.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        progressBar = new ProgressBar();
        detailLabel = new Label();
        messageLabel = new Label();
        statusLabel = new Label();
        okButton = new Button();
        cancelButton = new Button();
        panel = new Panel();
        SuspendLayout();
        progressBar.Anchor = (AnchorStyles)IntConstants.fi(57);
        progressBar.ForeColor = SystemColors.ControlText;
        progressBar.Location = new Point(IntConstants.fi(58), IntConstants.fi(59));
        progressBar.Margin = new Padding(IntConstants.fi(5));
        progressBar.Name = StringTable.fe(11635);
        progressBar.Size = new Size(IntConstants.fi(60), IntConstants.fi(61));
        progressBar.TabIndex = IntConstants.fi(41);
        detailLabel.Anchor = (AnchorStyles)IntConstants.fi(9);
        detailLabel.AutoSize = true;
        detailLabel.ForeColor = SystemColors.ControlText;
        detailLabel.Location = new Point(IntConstants.fi(18), IntConstants.fi(62));
        detailLabel.Margin = new Padding(IntConstants.fi(5), 0, IntConstants.fi(5), 0);
        detailLabel.Name = StringTable.fe(11535);
        detailLabel.Size = new Size(IntConstants.fi(63), IntConstants.fi(9));
        detailLabel.TabIndex = IntConstants.fi(12);
        detailLabel.Text = StringTable.fe(11548);
        messageLabel.Anchor = (AnchorStyles)IntConstants.fi(9);
        messageLabel.AutoSize = true;
        messageLabel.ForeColor = SystemColors.ControlText;
        messageLabel.Location = new Point(IntConstants.fi(18), IntConstants.fi(41));
        messageLabel.Margin = new Padding(IntConstants.fi(5), 0, IntConstants.fi(5), 0);
        messageLabel.Name = StringTable.fe(11564);
        messageLabel.Size = new Size(IntConstants.fi(64), IntConstants.fi(9));
        messageLabel.TabIndex = IntConstants.fi(11);
        messageLabel.Text = StringTable.fe(11580);
        statusLabel.Anchor = (AnchorStyles)IntConstants.fi(57);
        statusLabel.ForeColor = SystemColors.ControlText;
        statusLabel.Location = new Point(IntConstants.fi(18), IntConstants.fi(50));
        statusLabel.Margin = new Padding(IntConstants.fi(5), 0, IntConstants.fi(5), 0);
        statusLabel.Name = StringTable.fe(11471);
        statusLabel.Size = new Size(IntConstants.fi(65), IntConstants.fi(66));
        statusLabel.TabIndex = IntConstants.fi(22);
        statusLabel.Text = StringTable.fe(11481);
        okButton.Anchor = (AnchorStyles)IntConstants.fi(41);
        okButton.BackColor = SystemColors.Control;
        okButton.FlatAppearance.BorderColor = Color.Black;
        okButton.Font = new Font(StringTable.fe(11474), IntConstants.fk(3), FontStyle.Regular, (GraphicsUnit)IntConstants.fi(4), (byte)IntConstants.fi(42));
        okButton.ForeColor = SystemColors.ControlText;
        okButton.Location = new Point(IntConstants.fi(67), IntConstants.fi(68));
        okButton.Margin = new Padding(IntConstants.fi(5));
        okButton.Name = StringTable.fe(11513);
        okButton.Size = new Size(IntConstants.fi(45), IntConstants.fi(46));
        okButton.TabIndex = 1;
        okButton.Text = StringTable.fe(11506);
        okButton.UseVisualStyleBackColor = false;
        okButton.Click += OnOkClick;
        cancelButton.Anchor = (AnchorStyles)IntConstants.fi(41);
        cancelButton.BackColor = SystemColors.Control;
        cancelButton.FlatAppearance.BorderColor = Color.Black;
        cancelButton.Font = new Font(StringTable.fe(11474), IntConstants.fk(3), FontStyle.Regular, (GraphicsUnit)IntConstants.fi(4), (byte)IntConstants.fi(42));
        cancelButton.ForeColor = SystemColors.ControlText;
        cancelButton.Location = new Point(IntConstants.fi(67), IntConstants.fi(68));
        cancelButton.Margin = new Padding(IntConstants.fi(5));
        cancelButton.Name = StringTable.fe(11402);
        cancelButton.Size = new Size(IntConstants.fi(45), IntConstants.fi(46));
        cancelButton.TabIndex = 0;
        cancelButton.Text = StringTable.fe(11396);
        cancelButton.UseVisualStyleBackColor = false;
        cancelButton.Click += OnCancelClick;
        panel.BackColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
        panel.Dock = (DockStyle)IntConstants.fi(5);
        panel.ForeColor = SystemColors.ControlText;
        panel.Location = new Point(0, IntConstants.fi(69));
        panel.Margin = new Padding(IntConstants.fi(5));
        panel.Name = StringTable.fe(11421);
        panel.Size = new Size(IntConstants.fi(70), IntConstants.fi(11));
        panel.TabIndex = IntConstants.fi(49);
        AutoScaleDimensions = new SizeF(IntConstants.fk(1), IntConstants.fk(2));
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(IntConstants.fi(70), IntConstants.fi(71));
        Controls.Add(panel);
        Controls.Add(statusLabel);
        Controls.Add(messageLabel);
        Controls.Add(detailLabel);
        Controls.Add(progressBar);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        FormBorderStyle = (FormBorderStyle)IntConstants.fi(22);
        Margin = new Padding(IntConstants.fi(5));
        MinimumSize = new Size(IntConstants.fi(72), IntConstants.fi(73));
        Name = StringTable.fe(11410);
        Opacity = IntConstants.fl(0);
        ShowIcon = false;
        StartPosition = FormStartPosition.Manual;
        Text = StringTable.fe(11427);
        FormClosing += OnFormClosing;
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// The work callback's return value decides whether the run counts as cancelled. The completed
    /// callback's return value is ignored.
    /// </summary>
    public delegate bool WorkPredicate(SqlCommandWorker worker);

    private delegate void TextUpdater(string text);
}
