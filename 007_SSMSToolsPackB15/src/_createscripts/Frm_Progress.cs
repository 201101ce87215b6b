using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Progress Bar Popup Form with Cancellation Capability And No Taskbar Button
/// </summary>
public class ProgressForm : Form
{
    //Background Worker Thread To Run Long Process
    DatabaseWorker worker;

    //Delegate declaration for long process which will run in the background worker thread.
    public delegate bool TaskCallback(DatabaseWorker worker);

    //Delegate declaration for thread-safe access to controls.
    private delegate void TextUpdater(string text);

    //delegate to run the long process in the background worker thread
    private TaskCallback workerFunction;

    //delegate to invoke when the background worker has completed
    private TaskCallback completedFunction;

    // close the form automatically once the work has completed
    private Boolean shouldDlgClose = false;


    #region Generated Code

    private System.ComponentModel.IContainer components;
    private ProgressBar progressBar;
    private Label statusLabel;
    private Label detailLabel;
    private Label resultLabel;
    private Button startButton;
    private Button cancelButton;
    private Panel bottomPanel;

    private String message = "An error occurred. \r\n\r\n" +
	"The error will be logged in a log file under Visual Studio's LogFiles directory " +
	"within the user's directory in Documents\\SSMS Tools Pack\\6.0.6.0 folder.";

    private string messageConfirmCancel = "Plase wait until the current operation completes. " +
        "Operation was cancelled by the user. Any work before the cancellation was completed!";

    #endregion

    #region Public Methods

    public ProgressForm() {
		this.InitializeComponent();
	}

	/// <summary>
	/// Standard Constructor
	/// </summary>
	public ProgressForm(TaskCallback workerFunction, string formTitle): this(workerFunction,formTitle,false) {
    }

    /// <summary>
    /// Constructor. Allows the form to close itself once the work has completed.
    /// </summary>
    /// <param name="workerFunction"></param>
    /// <param name="formTitle"></param>
    /// <param name="closeOnCompletion"></param>
    public ProgressForm(TaskCallback workerFunction, string formTitle, bool closeOnCompletion) : this(workerFunction,null, formTitle, closeOnCompletion)
    {

    }

	public ProgressForm(TaskCallback workerFunction, TaskCallback completedFunction,string formTitle, bool closeOnCompletion)
	{
        message = "Alabala";
        messageConfirmCancel = "Loryashka";
        this.InitializeComponent();
        //
        //Set the location of the Dialog
        //
		this.StartPosition = FormStartPosition.Manual;
		// Runs after InitializeComponent so the form size is known; the dialog sits at the
		// bottom-left of the working area, e.g. bottom 1040 and height 183 give Y = 857.
		Rectangle workingArea = Screen.GetWorkingArea(this);
		this.Location = new Point(workingArea.Left, workingArea.Bottom - base.Size.Height);
		//
		//This is the work that needs to be done in the background
		//
		this.workerFunction = workerFunction;
        //
        //Function that runs once the background work has completed
        //
        this.completedFunction = completedFunction;
        
		//
		//Text Set To "" To Get Rid Off Any Junk Text From Design
		//
		this.statusLabel.Text = "";
		this.detailLabel.Text = "";
		//
		//This is to specify the new thread that gets created, so that we can cancel it
		//
		this.worker = new DatabaseWorker();
		this.worker.WorkerReportsProgress = true;
		this.worker.WorkerSupportsCancellation = true;
		//
		//Callback Function On Progress Change
		//
		this.worker.ProgressChanged += this.Worker_ProgressChanged;
        //
        // This function is called after the DoWorkProcess has completed
        //
        this.worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        

        //
        // The long running function to execute on the new thread
        //
        this.worker.DoWork += this.Worker_DoWork;
		//
		//Let The User Know What Is Happening
		//
		this.Text = formTitle;
        
        //
        // Close The Form Once The Work Is Done
        //
		this.shouldDlgClose = closeOnCompletion;
	}

    /// <summary>
    /// The popup is shown without taking focus from the active window.
    /// </summary>
    protected override bool ShowWithoutActivation
    {
        get { return true; }
    }

    public string StatusText
	{
		get
		{
			return this.statusLabel.Text;
		}
		set
		{
			// On the UI thread the label is set directly; from another thread Invoke marshals the
			// update and blocks the caller until it is applied.
			if (!this.statusLabel.InvokeRequired)
			{
				this.ReportCurrentStatusInfo(value);
				return;
			}
			TextUpdater method = new TextUpdater(this.ReportCurrentStatusInfo);
			object[] array = new object[1];
			array[0] = value;
			this.Invoke(method, array);
		}
	}

	public string DetailText
	{
		get
		{
			return this.detailLabel.Text;
		}
		set
		{
			// Same thread rule as StatusText.
			if (!this.detailLabel.InvokeRequired)
			{
				this.ReportCurrentOperationProgress(value);
				return;
			}
			TextUpdater method = new TextUpdater(this.ReportCurrentOperationProgress);
			object[] array = new object[1];
			array[0] = value;
			this.Invoke(method, array);
		}
	}

	/// <summary>
	/// Progress Bar moves back and forth
	/// </summary>
	public void ShowMarquee()
	{
		this.progressBar.Style = ProgressBarStyle.Marquee;
		this.progressBar.MarqueeAnimationSpeed = 14;
	}

	/// <summary>
	/// This function is not thread safe and can only be called from the caller thread.
	/// </summary>
	/// <param name="status"></param>
	private void ReportCurrentStatusInfo(string status)
	{
		this.statusLabel.Text = status;
	}

	/// <summary>
	/// This function is not thread safe and can only be called from the caller thread.
	/// </summary>
	/// <param name="progressInfo"></param>
	private void ReportCurrentOperationProgress(string progressInfo)
	{
		this.detailLabel.Text = progressInfo;
	}

	/// <summary>
	/// You can set an argument which can be then accessed by the callee thread and performed the required work.
	/// </summary>
	/// <param name="arguments"></param>
	public void SetResult(object arguments)
	{
		// Set this before the run starts so the worker function can read it from the worker.
		this.worker.Argument = arguments;
	}

	public void ShowAndRun()
	{
		// The form is shown and pending messages are pumped before the work starts, so it can
		// paint first.
		Show(ServiceLocator.ShellWindow);
		Application.DoEvents();
		this.worker.RunWorkerAsync();
	}

	#endregion

	private void Worker_DoWork(object sender, DoWorkEventArgs e)
	{
		// Returning false from the worker function marks the run as cancelled, so the completed
		// handler takes the cancelled branch rather than the success branch.
		if (!this.workerFunction(sender as DatabaseWorker))
		{
			e.Cancel = true;
			return;
		}
	}

	private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		// Cancellation is checked before errors, and completedFunction runs only when the work
		// neither was cancelled nor failed.
		bool cancelled = e.Cancelled;
		if (cancelled)
		{
            this.resultLabel.Text = "Ready to start running this operation.";
            this.SetRunningState(false);
            return;
		}
		Exception error = e.Error;
		if (error != null)
		{
			// Line breaks are collapsed so the message reads as one line in the label.
			this.resultLabel.Text = "Operation Aborted! " + e.Error.Message.ToString().Replace(Environment.NewLine, " ");
			this.SetRunningState(false);
			//
			//Also write a log file so that the user can see what is going on
			//
			DiagnosticsLog.LogException(this.message, sender.ToString() + "\n" + e.ToString(), e.Error);
			return;
		}
		if (this.completedFunction != null)
		{
			this.completedFunction(sender as DatabaseWorker);
		}
		this.resultLabel.Text = "Operation Successfully Completed!";
        this.SetRunningState(false);
		//
		// Set Progress Bar to 100%
		//
		this.progressBar.Value = this.progressBar.Maximum;

        // Only the success path can close the form; the cancelled and error paths keep it open.
        if (this.shouldDlgClose)
        {
            this.Close();
        }
        else
		{
			this.Focus();
		}
	}

	private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
	{
		ProgressBar progressPercentage = this.progressBar;
		// ProgressBar.Value throws if the percentage is outside Minimum..Maximum, which is 0..100
		// unless changed.
		int num = e.ProgressPercentage;
		//
		//Set Progress
		//
		progressPercentage.Value = num;
		// Empty values leave the previous label text in place.
		if (!string.IsNullOrEmpty(this.worker.CommandText))
		{
			//
			//Update Status Based On What Background Thread Is Doing
			//
			this.StatusText = this.worker.CommandText;
		}
		//
		//Now Check For Progress Information Sent By Background Thread
		//
		if (!string.IsNullOrEmpty(this.worker.ConnectionString))
		{
			//
			//Update UI With Progress Information
			//
			this.DetailText = this.worker.ConnectionString;
		}
	}

	private void StartButton_Click(object sender, System.EventArgs e)
	{
		//
		//Cannot Start While A Cancellation Is Still Pending
		//
		if (this.worker.CancellationPending && this.worker.IsBusy)
		{
			//
			//Show Popup Error Message
			//
			MessageBox.Show(this.messageConfirmCancel, "Cancel In Progress", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		//
		//Restart Work Thread In Case It Was Cancelled
		//
		this.worker.RunWorkerAsync();
        this.progressBar.Value = 0;
        this.SetRunningState(true);
		//
		//Show Message That Process Is Restarting
		//
		this.resultLabel.Text = "Restarting Process...";
    }

	private void CancelButton_Click(object sender, System.EventArgs e)
	{
		//
		//Nothing To Do If A Cancellation Is Already Pending
		//
		if (this.worker.CancellationPending)
		{
			return;
		}
		this.worker.Cancel();
		//
		//Cancel Async Operation
		//
		this.worker.CancelAsync();
        // Start becomes visible while a cancelled job may still be running; FormClosing relies on
        // a visible Start plus a busy worker to detect that case.
        this.SetRunningState(false);
		//
		//Show Message That Process Should Be Cancelled Soon
		//

		this.resultLabel.Text = "Please wait...Task is trying to cancel...";
    }

	/// <summary>
	/// Both buttons share one location, so exactly one of them is visible at a time.
	/// </summary>
	private void SetRunningState(bool running)
	{
		this.startButton.Visible = !running;
		this.cancelButton.Visible = running;
		if (running)
		{
			this.cancelButton.Focus();
			this.progressBar.MarqueeAnimationSpeed = 14;
			return;
		}
		this.startButton.Focus();
		this.progressBar.Value = this.progressBar.Minimum;
		// A speed of 0 stops the marquee animation; the speed has no effect outside Marquee style.
		this.progressBar.MarqueeAnimationSpeed = 0;
	}

	private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		//
		//Close freely if background thread is not running
		//
		if (!this.worker.IsBusy)
		{
			return;
		}
		//
		//Do not close while the background thread is running and can still be cancelled
		//
		if (this.worker.IsBusy && this.cancelButton.Visible)
		{
			MessageBox.Show(this.message, "Cancel In Progress", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			e.Cancel = true;
			return;
		}
		//
		//Close Button From Caption Bar
		//If Background Thread Was Busy When Close Was Pressed
		//
		bool busy = this.worker.IsBusy;
		if (busy && this.startButton.Visible)
		{
			//
			//Show Popup Error Message (the cancelled job is still running in the background)
			//
			MessageBox.Show(this.messageConfirmCancel, "Cancel In Progress", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			e.Cancel = true;
			return;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.progressBar = new ProgressBar();
		this.statusLabel = new Label();
		this.detailLabel = new Label();
		this.resultLabel = new Label();
		this.startButton = new Button();
		this.cancelButton = new Button();
		this.bottomPanel = new Panel();
		this.SuspendLayout();
		//
		//ProgressBar
		//
		this.progressBar.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.progressBar.ForeColor = SystemColors.ControlText;
		this.progressBar.Location = new Point(15, 15);
		this.progressBar.Margin = new Padding(2);
		this.progressBar.Name = "m_Bar";
		this.progressBar.Size = new Size(350, 50);
		this.progressBar.TabIndex = 10;
		//
		//m_Overal
		//
		this.statusLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.statusLabel.AutoSize = true;
		this.statusLabel.ForeColor = SystemColors.ControlText;
		this.statusLabel.Location = new Point(18, 62);
		this.statusLabel.Margin = new Padding(2, 0, 2, 0);
		this.statusLabel.Name = "mt";
		this.statusLabel.Size = new Size(328, 13);
		this.statusLabel.TabIndex = 12;
		this.statusLabel.Text = "Overal Progress";
		//
		//m_Current
		//
		this.detailLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.detailLabel.AutoSize = true;
		this.detailLabel.ForeColor = SystemColors.ControlText;
		this.detailLabel.Location = new Point(18, 10);
		this.detailLabel.Margin = new Padding(2, 0, 2, 0);
		this.detailLabel.Name = "mu";
		this.detailLabel.Size = new Size(330, 13);
		this.detailLabel.TabIndex = 20;
		this.detailLabel.Text = "Current Progress";
		//
		//m_Status
		//
		this.resultLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.resultLabel.ForeColor = SystemColors.ControlText;
		this.resultLabel.Location = new Point(18, 50);
		this.resultLabel.Margin = new Padding(2, 0, 2, 0);
		this.resultLabel.Name = "mv";
		this.resultLabel.Size = new Size(335, 68);
		this.resultLabel.TabIndex = 3;
		this.resultLabel.Text = "";
		//
		//ms
		//
		this.startButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.startButton.BackColor = SystemColors.Control;
		this.startButton.FlatAppearance.BorderColor = Color.Black;
		this.startButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.startButton.ForeColor = SystemColors.ControlText;
		this.startButton.Location = new Point(283, 73);
		this.startButton.Margin = new Padding(2);
		this.startButton.Name = "ms";
		this.startButton.Size = new Size(81, 33);
		this.startButton.TabIndex = 1;
		this.startButton.Text = "Start";
		this.startButton.UseVisualStyleBackColor = false;
		this.startButton.Click += this.StartButton_Click;
		//
		//m_Cancel
		//
		this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancelButton.BackColor = SystemColors.Control;
		this.cancelButton.FlatAppearance.BorderColor = Color.Black;
		this.cancelButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.cancelButton.ForeColor = SystemColors.ControlText;
		this.cancelButton.Location = new Point(283, 73);
		this.cancelButton.Margin = new Padding(2);
		this.cancelButton.Name = "m_Cancel";
		this.cancelButton.Size = new Size(81, 33);
		this.cancelButton.TabIndex = 0;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.UseVisualStyleBackColor = false;
		this.cancelButton.Click += this.CancelButton_Click;
		//
		//Panel
		//
		this.bottomPanel.BackColor = Color.FromArgb(0, 62, 62);
		this.bottomPanel.Dock = DockStyle.Bottom;
		this.bottomPanel.ForeColor = SystemColors.ControlText;
		this.bottomPanel.Location = new Point(0, 124);
		this.bottomPanel.Margin = new Padding(2);
		this.bottomPanel.Name = "lo";
		this.bottomPanel.Size = new Size(380, 20);
		this.bottomPanel.TabIndex = 49;
		//
		//frmWorkProgress
		//
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(380, 144);
		this.Controls.Add(this.bottomPanel);
		this.Controls.Add(this.resultLabel);
		this.Controls.Add(this.detailLabel);
		this.Controls.Add(this.statusLabel);
		this.Controls.Add(this.progressBar);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.startButton);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.Margin = new Padding(2);
		this.MinimumSize = new Size(398, 183);
		this.Name = "PopupProgressBar";
		this.Opacity = 0;
		this.ShowIcon = false;
		this.StartPosition = FormStartPosition.Manual;
		this.Text = "Progress Bar";
		this.FormClosing += this.ProgressForm_FormClosing;
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
