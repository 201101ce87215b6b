/*
 * Shows a small progress window that runs a caller-supplied delegate on a SqlBackgroundWorker and
 * reports how it is going. The caller builds the form with a work delegate, an optional completion
 * delegate and a title. It may store an argument with SetJobArgument, then calls ShowAndRun, which
 * shows the window and starts the worker. Progress events copy the worker's percentage, Title and
 * Description into the bar and labels. The completion handler shows cancelled, error or success,
 * runs the completion delegate only on success, and may close the form. Cancel and Retry share one
 * spot and swap visibility, and closing is refused while the worker is busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


public class ProgressForm : Form
{
    /// <summary>
    /// Callback given the running worker. For the work delegate, a false return marks the run as
    /// cancelled; the completion delegate's return value is ignored.
    /// </summary>
    public delegate bool WorkItemFilter(SqlBackgroundWorker worker);
    /// <summary>
    /// Matches the label update methods so the text setters can pass them to Invoke.
    /// </summary>
    private delegate void TextSetter(string text);

    private string cancelledMessage = "Operation cancelled by user.";
    private string cannotCancelMessage = "Sorry, but operation cannot be cancelled at this point";

    private SqlBackgroundWorker worker;
    private WorkItemFilter doWork;
    private WorkItemFilter onCompleted;
    /// <summary>
    /// When true, only a successful run closes the form; a cancelled or failed run leaves it open.
    /// </summary>
    private bool closeWhenDone;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.Label detailLabel;
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.Label captionLabel;
    private System.Windows.Forms.Button retryButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Panel bottomPanel;

    public ProgressForm()
    {
        InitializeComponent();
    }

    public ProgressForm(WorkItemFilter work, string title) : this(work, title, false)
    {
    }

    public ProgressForm(WorkItemFilter work, string title, bool closeOnCompletion) : this(work, null, title, closeOnCompletion)
    {
    }

    /// <summary>
    /// Creates the worker and wires its three events, so the work delegate runs through
    /// BackgroundWorker1_DoWork. Cancellation support must stay enabled because Button1_Click calls
    /// CancelAsync, which throws otherwise.
    /// </summary>
    public ProgressForm(WorkItemFilter work, WorkItemFilter completed, string title, bool closeOnCompletion) : base()
    {
        Rectangle screenRectangle = Rectangle.Empty;

        this.cancelledMessage = "Operation cancelled by user.";
        this.cannotCancelMessage = "Sorry, but operation cannot be cancelled at this point";

        this.closeWhenDone = closeOnCompletion;
        InitializeComponent();
        worker = new SqlBackgroundWorker();
        worker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker1_ProgressChanged);
        worker.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
        worker.WorkerReportsProgress = true;
        worker.WorkerSupportsCancellation = true;
        statusLabel.Text = "";

        StartPosition = FormStartPosition.Manual;
        // Taking the form height from the bottom of the working area of the form's screen puts the
        // window in that area's bottom-left corner.
        screenRectangle = Screen.GetWorkingArea(this);
        this.Location = new Point(screenRectangle.Left, screenRectangle.Bottom - this.Size.Height);
        this.Text = title;
        this.onCompleted = completed;
        this.doWork = work;
        detailLabel.Text = "";
    }

    /// <summary>
    /// Showing the form does not take focus from its owner window.
    /// </summary>
    protected override bool ShowWithoutActivation
    {
        get
        {
            return true;
        }
    }

    public string StatusText
    {
        get
        {
            return this.statusLabel.Text;
        }
        set
        {
            // Worker code may set this from the background thread, so the update is sent to the UI
            // thread with Invoke, which blocks until the label is set.
            if (statusLabel.InvokeRequired)
                Invoke(new TextSetter(statusLabel_UpdateMessage), new object[] { value });
            else
                statusLabel_UpdateMessage(value);
        }
    }

    public string DetailText
    {
        get
        {
            return detailLabel.Text;
        }
        set
        {
            if (detailLabel.InvokeRequired)
                Invoke(new TextSetter(detailLabel_UpdateCaption), new object[] { value });
            else
                detailLabel_UpdateCaption(value);
        }
    }

    public void EnableMarquee()
    {
        progressBar.Style = ProgressBarStyle.Marquee;
        progressBar.MarqueeAnimationSpeed = 30;
    }

    private void statusLabel_UpdateMessage(string text)
    {
        statusLabel.Text = text;
    }

    private void detailLabel_UpdateCaption(string text)
    {
        detailLabel.Text = text;
    }

    public void SetJobArgument(object argument)
    {
        // Kept on the worker so the work delegate can read it from the worker it receives. Set it
        // before ShowAndRun; a Retry reuses the same value.
        worker.Tag = argument;
    }

    public void ShowAndRun()
    {
        Show(VsServices.MainWindow);
        // Pumps pending messages so the window paints before the worker starts.
        Application.DoEvents();

        this.worker.RunWorkerAsync();
    }

    void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on a worker thread. An exception thrown by the delegate reaches the completion
        // handler as e.Error.
        if (!doWork(sender as SqlBackgroundWorker))
        {
            e.Cancel = true;
        }
    }

    void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Cases are taken in the order cancelled, error, success, and only success runs the
        // completion delegate.
        if (e.Cancelled)
        {
            this.captionLabel.Text = cancelledMessage;
            UpdateButtons(false);
            return;
        }

        if (e.Error != null)
        {
            // Newlines become spaces so a multi-line message stays on the single caption line.
            this.captionLabel.Text = "Error:" + e.Error.Message.ToString().Replace(System.Environment.NewLine, " ");
            UpdateButtons(false);
            TraceLogger.LogException("ProgressForm", sender.ToString() + " - " + e.ToString(), e.Error);
            return;
        }

        if (onCompleted != null)
            this.onCompleted(sender as SqlBackgroundWorker);

        this.captionLabel.Text = "Completed successfully!";

        UpdateButtons(false);
        // Must come after UpdateButtons, which resets the bar to its minimum, so that the bar ends
        // full.
        progressBar.Value = progressBar.Maximum;

        if (this.closeWhenDone)
        {
            Close();
            return;
        }
        this.Focus();
    }

    void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // ProgressBar throws if the percentage is outside its range, which is 0 to 100 here.
        this.progressBar.Value = e.ProgressPercentage;

        // An empty Title or Description leaves the current label text as it is.
        if (!string.IsNullOrEmpty(this.worker.Title))
            DetailText = worker.Title;

        if (string.IsNullOrEmpty(worker.Description))
            return;
        StatusText = worker.Description;
    }

    /// <summary>
    /// Retry is refused while the worker is still busy; otherwise it reruns the same delegate and
    /// argument from an empty bar.
    /// </summary>
    void Button2_Click(object sender, EventArgs e)
    {
        if (this.worker.IsBusy)
        {
            System.Windows.Forms.MessageBox.Show(cannotCancelMessage, "Cancel confirmation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        worker.RunWorkerAsync();
        this.progressBar.Value = 0;
        UpdateButtons(true);
        captionLabel.Text = "Work in Progress";
    }

    void Button1_Click(object sender, EventArgs e)
    {
        // A second click while cancellation is pending does nothing, so CancelCommand and
        // CancelAsync run once per run.
        if (!worker.CancellationPending)
        {
            worker.CancelCommand();
        }
        else
            return;

        captionLabel.Text = "Cancelling..";
        UpdateButtons(false);
        // This only sets CancellationPending. The work delegate has to check it and return false
        // for the run to end as cancelled.
        worker.CancelAsync();
    }

    /// <summary>
    /// Both buttons share one location, so toggling visibility swaps Cancel and Retry in place. The
    /// idle state also resets the bar and stops the marquee.
    /// </summary>
    private void UpdateButtons(bool running)
    {
        this.cancelButton.Visible = running;
        this.retryButton.Visible = !running;

        if (running)
        {
            this.cancelButton.Focus();
            progressBar.MarqueeAnimationSpeed = 30;
        }
        else
        {
            this.retryButton.Focus();
            progressBar.Value = progressBar.Minimum;
            progressBar.MarqueeAnimationSpeed = 0;
        }
    }

    void BackgroundTaskForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // While the worker is busy, closing is refused either way. With Cancel showing, the
        // cancelled message appears; with Retry showing after a cancel request, the cannot-cancel
        // message appears.
        if (!this.worker.IsBusy)
            return;

        if (this.cancelButton.Visible)
        {
            MessageBox.Show(this.cancelledMessage, "Sorry, but closing is not possible right now.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            e.Cancel = true;
            return;
        }

        if (!this.worker.IsBusy)
            return;

        if (!this.retryButton.Visible)
            return;
        MessageBox.Show(this.cannotCancelMessage, "Sorry, but closing is not possible right now.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        e.Cancel = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            this.components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and wires the button clicks and FormClosing, with both buttons starting
    /// visible. The constructor then positions the form and clears the placeholder label texts.
    /// </summary>
    private void InitializeComponent()
    {
        progressBar = new System.Windows.Forms.ProgressBar();
        detailLabel = new System.Windows.Forms.Label();
        statusLabel = new System.Windows.Forms.Label();
        captionLabel = new System.Windows.Forms.Label();
        retryButton = new System.Windows.Forms.Button();
        cancelButton = new System.Windows.Forms.Button();
        bottomPanel = new System.Windows.Forms.Panel();
        SuspendLayout();
        // 
        // progressBar
        // 
        progressBar.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        progressBar.ForeColor = System.Drawing.SystemColors.ControlText;
        progressBar.Location = new System.Drawing.Point(27, 33);
        progressBar.Margin = new System.Windows.Forms.Padding(2);
        progressBar.Name = "barProgress";
        progressBar.Size = new System.Drawing.Size(432, 30);
        progressBar.TabIndex = 10;
        // 
        // detailLabel
        // 
        detailLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
        detailLabel.AutoSize = true;
        detailLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        detailLabel.Location = new System.Drawing.Point(18, 62);
        detailLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        detailLabel.Name = "lblItem";
        detailLabel.Size = new System.Drawing.Size(23, 9);
        detailLabel.TabIndex = 12;
        detailLabel.Text = "...";
        // 
        // statusLabel
        // 
        statusLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
        statusLabel.AutoSize = true;
        statusLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        statusLabel.Location = new System.Drawing.Point(18, 10);
        statusLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        statusLabel.Name = "lblMessage";
        statusLabel.Size = new System.Drawing.Size(31, 9);
        statusLabel.TabIndex = 11;
        statusLabel.Text = "Work..";
        // 
        // captionLabel
        // 
        captionLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
        captionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        captionLabel.Location = new System.Drawing.Point(18, 50);
        captionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        captionLabel.Name = "lblCaption";
        captionLabel.Size = new System.Drawing.Size(43, 11);
        captionLabel.TabIndex = 5;
        captionLabel.Text = "Work in Progress";
        // 
        // retryButton
        // 
        retryButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
        retryButton.BackColor = System.Drawing.SystemColors.Control;
        retryButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        retryButton.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        retryButton.ForeColor = System.Drawing.SystemColors.ControlText;
        retryButton.Location = new System.Drawing.Point(382, 68);
        retryButton.Margin = new System.Windows.Forms.Padding(2);
        retryButton.Name = "btnRetry";
        retryButton.Size = new System.Drawing.Size(77, 32);
        retryButton.TabIndex = 1;
        retryButton.Text = "Retry";
        retryButton.UseVisualStyleBackColor = false;
        retryButton.Click += new EventHandler(Button2_Click);
        // 
        // cancelButton
        // 
        cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
        cancelButton.BackColor = System.Drawing.SystemColors.Control;
        cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        cancelButton.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        cancelButton.ForeColor = System.Drawing.SystemColors.ControlText;
        cancelButton.Location = new System.Drawing.Point(382, 68);
        cancelButton.Margin = new System.Windows.Forms.Padding(2);
        cancelButton.Name = "btnCancel";
        cancelButton.Size = new System.Drawing.Size(77, 32);
        cancelButton.TabIndex = 0;
        cancelButton.Text = "Cancel";
        cancelButton.UseVisualStyleBackColor = false;
        cancelButton.Click += new EventHandler(Button1_Click);
        // 
        // bottomPanel
        // 
        bottomPanel.BackColor = System.Drawing.Color.FromArgb(0, 19, 20);
        bottomPanel.Dock = (System.Windows.Forms.DockStyle)System.Windows.Forms.DockStyle.Bottom;
        bottomPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        bottomPanel.Location = new System.Drawing.Point(0, 100);
        bottomPanel.Margin = new System.Windows.Forms.Padding(2);
        bottomPanel.Name = "panel1";
        bottomPanel.Size = new System.Drawing.Size(475, 55);
        bottomPanel.TabIndex = 49;
        // 
        // BackgroundTaskForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(475, 155);
        Controls.Add(bottomPanel);
        Controls.Add(captionLabel);
        Controls.Add(statusLabel);
        Controls.Add(detailLabel);
        Controls.Add(progressBar);
        Controls.Add(cancelButton);
        Controls.Add(retryButton);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        Margin = new System.Windows.Forms.Padding(2);
        MinimumSize = new System.Drawing.Size(466, 157);
        Name = "BackgroundTaskForm";
        Opacity = 1;
        ShowIcon = false;
        StartPosition = FormStartPosition.Manual;
        Text = "Work in progress .. (press close to abort)";
        FormClosing += new FormClosingEventHandler(BackgroundTaskForm_FormClosing);
        ResumeLayout(false);
        PerformLayout();
    }
}
