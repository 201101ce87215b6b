/*
 * Collects history entries in a queue and hands them to FlushQueue from a repeating timer or on
 * shutdown, taking the interval from the settings in seconds. Each path reads DbSaveEnabled again
 * before flushing.
 */
#region Using Directives

using System.Collections.Generic;
using System.Timers;

using SSMSToolsPackFeatures.SqlHistory;

#endregion


internal sealed partial class SqlHistoryBatcher
{
	private System.Timers.Timer _dbSaverEvent;
	private Queue<SqlHistoryEntry> _backgroundActionQueue;
	private object _syncRoot;

	#region Ctor
	public SqlHistoryBatcher()
	{
		_syncRoot = new object();
		_backgroundActionQueue = new Queue<SqlHistoryEntry>();
		_dbSaverEvent = new System.Timers.Timer();
		_dbSaverEvent.Elapsed += OnSaverElapsed;
		_dbSaverEvent.AutoReset = true;
		//if the user has it turned on, kick off the Elapsed event.
		if (SSMSToolsPackFeatures.SqlHistory.HistoryLoggerSettings.a().DbSaveEnabled)
		{
			// DbSaveInterval is in seconds and Timer.Interval in milliseconds, so 5 becomes 5000.
			_dbSaverEvent.Interval = SSMSToolsPackFeatures.SqlHistory.HistoryLoggerSettings.a().DbSaveInterval * 1000;
			_dbSaverEvent.Start();
		}
	}

	#endregion

	#region Enqueue

	public void Enqueue(SqlHistoryEntry record)
	{
		// When saving is off, this record is not queued; the timer is stopped and whatever is
		// already queued is flushed.
		if (!HistoryLoggerSettings.a().DbSaveEnabled)
		{
			_dbSaverEvent.Enabled = false;
			FlushQueue();
		}
		else
		{
			// The lock guards the queue because Elapsed runs on a thread-pool thread.
			lock (_syncRoot)
			{
				_backgroundActionQueue.Enqueue(record);
			}

			// Assigning Interval restarts the countdown, so it is reassigned only when the setting
			// changed; otherwise each enqueue would push the next save further out.
			if (_dbSaverEvent.Interval != HistoryLoggerSettings.a().DbSaveInterval * 1000)
			{
				_dbSaverEvent.Interval = HistoryLoggerSettings.a().DbSaveInterval * 1000;
			}
			_dbSaverEvent.Enabled = true;
		}
	}

	#endregion

	#region Shutdown
	public void Shutdown()
	{
		_dbSaverEvent.Enabled = false;
		if (HistoryLoggerSettings.a().DbSaveEnabled)
			FlushQueue();
	}

	#endregion

	#region Saver Event

	private void OnSaverElapsed(object sender, ElapsedEventArgs e)
	{
		if (HistoryLoggerSettings.a().DbSaveEnabled)
			FlushQueue();
	}

	#endregion
}
