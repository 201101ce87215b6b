using System;
using System.ComponentModel;
using System.Data.SqlClient;

/// <summary>
/// A helper-class to manage background worker actions
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class SqlWorker : BackgroundWorker
{
	private IDisposable m_command;
	private object m_result;
	private string m_errorMessage;
	private string m_fullDetails;
	private int m_progress;

	/// <summary>
	/// Initializes a new instance of the <see cref="SqlWorker" /> class.
	/// </summary>
	public SqlWorker()
	{
		this.Progress = 0;

		Message = "";
		Detail = "";
		// ProgressChanged keeps Progress in step with each ReportProgress call, so the last
		// reported percentage can be read here without a handler of its own.
		ProgressChanged += WorkerProgressHandler;
	}

	/// <summary>
	/// A handler to process progress events
	/// </summary>
	/// <param name="sender">
	/// The managing BackgroundWorker instance
	/// </param>
	/// <param name="e">
	/// The Event-Args containing the progress
	/// </param>
	private void WorkerProgressHandler(object sender, ProgressChangedEventArgs e)
	{
		this.Progress = e.ProgressPercentage;
	}

	/// <summary>
	/// A property to store the result of the background thread operation
	/// </summary>
	/// <value>
	/// The background result.
	/// </value>
	public object Payload
	{
		get { return m_result; }
		set { m_result = value; }
	}

	/// <summary>
	/// A string to populate the simple error message
	/// </summary>
	/// <value>
	/// The error message.
	/// </value>
	public string Message
	{
		get { return m_errorMessage; }
		set { m_errorMessage = value; }
	}

	/// <summary>
	/// A string to populate the full details
	/// </summary>
	/// <value>
	/// The full details.
	/// </value>
	public string Detail
	{
		get { return m_fullDetails; }
		set { m_fullDetails = value; }
	}

	/// <summary>
	/// The last reported progress percentage
	/// </summary>
	public int Progress
	{
		get { return m_progress; }
		set { m_progress = value; }
	}

	/// <summary>
	/// Store the command to support cancellation
	/// </summary>
	/// <param name="command">
	/// The command
	/// </param>
	public void SetResource(IDisposable command)
	{
        m_command = command;
    }

	/// <summary>
	/// Cancel the currently executing background process from the UI thread
	/// </summary>
	public void CancelAndRelease()
	{
		// Only a SqlCommand can be asked to stop its running query. Any other resource is just
		// disposed, and Cancel runs before Dispose so the query is stopped first.
		if (m_command is SqlCommand)
		{
			(m_command as SqlCommand)?.Cancel();
		}

		m_command?.Dispose();
		// Clearing the field makes a second call, and the later Dispose, do nothing to this
		// command.
		m_command = null;
    }
	
	/// <summary>
	/// Dispose of the active command if not disposed
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// The command is released here only if CancelAndRelease has not already done so. The base
		// Dispose runs in either case.
		if(m_command != null)
		{
			m_command.Dispose();
			m_command = null;
		}

		base.Dispose(disposing);
    }
}
