#region Using Directives

using System.Collections.Generic;
using System.Timers;

using SSMSToolsPackFeatures.SqlHistory;

#endregion


internal sealed partial class ActionLogBatcher
{
	private System.Timers.Timer _dbSaverEvent;
	private Queue<ActionLogEntry> _backgroundActionQueue;
	private object _syncRoot;

	#region Ctor
	public ActionLogBatcher()
	{
		_syncRoot = new object();
		_backgroundActionQueue = new Queue<ActionLogEntry>();
		_dbSaverEvent = new System.Timers.Timer();
		_dbSaverEvent.Elapsed += OnSaverElapsed;
		_dbSaverEvent.AutoReset = true;
		//if the user has it turned on, kick off the Elapsed event.
		if (SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.GetInstance().DbSaveEnabled)
		{
			_dbSaverEvent.Interval = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.GetInstance().DbSaveInterval * 1000;
			_dbSaverEvent.Start();
		}
	}

	#endregion

	#region Enqueue

	public void Enqueue(ActionLogEntry record)
	{
		if (!ActionLoggerSettings.GetInstance().DbSaveEnabled)
		{
			_dbSaverEvent.Enabled = false;
			FlushQueue();
		}
		else
		{
			_backgroundActionQueue.Enqueue(record);

			if (_dbSaverEvent.Interval != ActionLoggerSettings.GetInstance().DbSaveInterval * 1000)
			{
				_dbSaverEvent.Interval = ActionLoggerSettings.GetInstance().DbSaveInterval * 1000;
			}
			_dbSaverEvent.Enabled = true;
		}
	}

	#endregion

	#region Shutdown
	public void Shutdown()
	{
		_dbSaverEvent.Enabled = false;
		if (ActionLoggerSettings.GetInstance().DbSaveEnabled)
			FlushQueue();
	}

	#endregion

	#region Saver Event

	private void OnSaverElapsed(object sender, ElapsedEventArgs e)
	{
		if (ActionLoggerSettings.GetInstance().DbSaveEnabled)
			FlushQueue();
	}

	#endregion
}
