using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

/// <summary>
/// A class to simplify a background reader
/// </summary>
/// <remarks>
/// This relieves the app from managing the data reader, which sometimes
/// does not do a good job of cleaning up after itself
/// </remarks>
[ComVisible(false)]
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed by KL")]
public class DatabaseWorker : BackgroundWorker
{
    /// <summary>
    /// Argument for the task
    /// </summary>
    private object argument;

    /// <summary>
    /// Command text to run
    /// </summary>
    private string commandText;

    /// <summary>
    /// Connection string to use
    /// </summary>
    private string connectionString;

    /// <summary>
    /// Database connection for the reader
    /// </summary>
    private IDisposable connection;

    /// <summary>
    /// Progress as a percent complete
    /// </summary>
    private int progressPercent;

    /// <summary>
    /// Constructor
    /// </summary>
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Cannot dispose the event handler")]
    public DatabaseWorker()
    {
        // Initialize the class
        this.commandText = string.Empty;
        // Both strings start empty rather than null, so the getters return null only after a
        // caller assigns null.
        this.connectionString = string.Empty;
        this.progressPercent = 0;

        // We need to listen to this event
        this.ProgressChanged += new ProgressChangedEventHandler(this.UpdateProgress);
    }

    /// <summary>
    /// Gets or sets the argument for the task
    /// </summary>
    public object Argument
    {
        get { return this.argument; }
        set { this.argument = value; }
    }

    /// <summary>
    /// Gets or sets the command text to run
    /// </summary>
    public string CommandText
    {
        get { return this.commandText; }
        set { this.commandText = value; }
    }

    /// <summary>
    /// Gets or sets the connection string to use
    /// </summary>
    public string ConnectionString
    {
        get { return this.connectionString; }
        set { this.connectionString = value; }
    }

    /// <summary>
    /// Gets or sets percent completion
    /// </summary>
    public int ProgressPercent
    {
        get { return this.progressPercent; }
        set { this.progressPercent = value; }
    }

    /// <summary>
    /// Set the connection
    /// </summary>
    /// <param name="reader">reader that is running</param>
    public void SetConnection(IDisposable reader)
    {
        // Only the reference is stored. Cancel and Dispose later dispose this object, so the
        // worker takes over its cleanup.
        this.connection = reader;
    }

    /// <summary>
    /// Cancel the background task
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Don't want external control")]
    public void Cancel()
    {
        if (this.connection != null)
        {
            // A SqlCommand is asked to stop its running query before it is disposed. Any other
            // IDisposable is only disposed.
            System.Data.SqlClient.SqlCommand cmd = this.connection as System.Data.SqlClient.SqlCommand;
            if (cmd != null)
            {
                cmd.Cancel();
            }
            
            this.connection.Dispose();
            // Cleared so that a second Cancel or a later Dispose finds nothing and does not
            // dispose the object twice.
            this.connection = null;
        }
    }

    /// <summary>
    /// Dispose of this component
    /// </summary>
    /// <param name="disposing">Are we to dispose?</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot let exceptions surface in a generic way")]
    [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.Control.set_Text(System.String)", Justification = "Value does not need to be localized")]
    protected override void Dispose(bool disposing)
    {
        // Is there a connection?
        if (this.connection != null)
        {
            // Runs whether disposing is true or false, and before the base cleanup. Clearing the
            // field makes a later Cancel do nothing.
            this.connection.Dispose();
            this.connection = null;
        }

        // Dispose of everything
        base.Dispose(disposing);
    }

    /// <summary>
    /// Update the progress bar
    /// </summary>
    /// <param name="sender">who sent the event</param>
    /// <param name="e">event arguments</param>
    private void UpdateProgress(object sender, ProgressChangedEventArgs e)
    {
        // Fed by the ProgressChanged subscription made in the constructor, so ProgressPercent
        // holds the last reported percentage unchanged.
        this.progressPercent = e.ProgressPercentage;
    }
}
