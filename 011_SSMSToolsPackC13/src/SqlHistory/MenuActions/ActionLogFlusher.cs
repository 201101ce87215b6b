/*
 * Batches action log entries in a queue and flushes them on a repeating timer while database
 * saving is enabled. The constructor creates the lock and queue, and starts the timer only if
 * saving is on. EnqueueEntry queues under the lock, creates the timer if needed, refreshes its
 * interval and enables it. Timer ticks and StopTimer call FlushQueue.
 */
using SSMSToolsPackFeatures.SqlHistory;
using System;
using System.Collections.Generic;
using System.Timers;

sealed partial class ActionLogFlusher
{
    #region variables

    private Timer _DBTimer;
    private Queue<C13ActionLogEntry> _DBQueue;
    /// <summary>
    /// Guards the queue and the lazy creation of the timer.
    /// </summary>
    private System.Object locker;
    #endregion variables
    #region cstr
    public ActionLogFlusher()
    {
        locker = new object();
        _DBQueue = new Queue<C13ActionLogEntry>(TableAccessor.IntAt(63));
        if (ActionLoggerSettings.Instance().DbSaveEnabled)
        {
            _DBTimer = new Timer();
            _DBTimer.AutoReset = (true);
            _DBTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimedEvent);
            // The setting is multiplied by a table factor to give the interval in milliseconds.
            _DBTimer.Interval = Convert.ToDouble(ActionLoggerSettings.Instance().DbSaveInterval * TableAccessor.IntAt(225));
            _DBTimer.Start();
        }
    }
    #endregion cstr
    #region methods

    #region public methods
    public void EnqueueEntry(C13ActionLogEntry item)
    {
        if (!ActionLoggerSettings.Instance().DbSaveEnabled)
        {
            if (_DBTimer != null)
                _DBTimer.Enabled = false;
            // With saving off, the new item is not queued; pending entries are flushed instead.
            FlushQueue();
            return;
        }

        lock (locker)
        {
            _DBQueue.Enqueue(item);
            if (_DBTimer == null)
            {
                _DBTimer = new Timer();
                _DBTimer.AutoReset = (true);
                _DBTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimedEvent);
            }
        }
        // Recomputed on each enqueue so a changed setting takes effect without recreating the
        // timer.
        if (_DBTimer.Interval != Convert.ToDouble(ActionLoggerSettings.Instance().DbSaveInterval * TableAccessor.IntAt(225)))
            _DBTimer.Interval = Convert.ToDouble(ActionLoggerSettings.Instance().DbSaveInterval * TableAccessor.IntAt(225));

        // Re-enables a timer stopped by StopTimer or by the disabled path.
        _DBTimer.Enabled = true;
        return;
    }

    /// <summary>
    /// Stop the timer and flush the queue when saving is enabled.
    /// </summary>
    public void StopTimer()
    {
        if (_DBTimer != null)
            _DBTimer.Enabled = false;

        if (ActionLoggerSettings.Instance().DbSaveEnabled)
            FlushQueue();

        return;
    }

    #endregion public methods
    #region internal methods
    /// <summary>
    /// Handles the timer event.
    /// </summary>
    /// <param name="sender">The object that sent the event.</param>
    /// <param name="e">The arguements of the event.</param>
    private void OnTimedEvent(object sender, ElapsedEventArgs e)
    {
        // Elapsed fires on a thread-pool thread, so this can run alongside EnqueueEntry.
        if (ActionLoggerSettings.Instance().DbSaveEnabled)
            FlushQueue();

        return;
    }

    #endregion internal methods

    #endregion methods
}
