/*
 * Buffers query-history entries in memory and appends them as XML to per-day, per-instance files.
 * Enqueue either writes at once or leaves entries for a repeating timer, depending on the current
 * ActionLoggerSettings. The timer, Start and Enqueue all flush under the same mySync lock, so only
 * one thread drains the queue at a time. Entries leave the queue only after they have been
 * written.
 */
using System;
using System.IO;
using System.Xml;
using SSMSToolsPackFeatures.SqlHistory;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

internal sealed class ActionLogWriter
{
	private object mySync;
	private System.Timers.Timer myTimer;
	/// <summary>
	/// Entries waiting to be written; read and changed only while mySync is held.
	/// </summary>
	private Queue<ActionLogEntry> myCaptureActions;

	public ActionLogWriter()
	{
		mySync = new object();

		myCaptureActions = new Queue<ActionLogEntry>(ResourceTables.IntAt(59));

		myTimer = new System.Timers.Timer();
		myTimer.Elapsed += OnTimedEvent;
		myTimer.AutoReset = true;


		// The interval setting is in minutes: a setting of 5 gives 5 * 60 * 1000 = 300000 ms.
		if (ActionLoggerSettings.Instance().FileSaveEnabled  &&  ActionLoggerSettings.Instance().FileSaveInterval > 0)
		{
			myTimer.Interval = (ActionLoggerSettings.Instance().FileSaveInterval * 60 * 1000);
			myTimer.Start();
		}
	}

	public void Enqueue(ActionLogEntry actionItem)
	{
		// With file saving off, the timer stops and anything already queued is written out, but
		// the new entry is not kept.
		if (!ActionLoggerSettings.Instance().FileSaveEnabled)
		{
			myTimer.Enabled = false;

			lock (mySync)
			{
				Save();
			}
		}
		else
		{
			lock (mySync)
			{
				myCaptureActions.Enqueue(actionItem);
			}

			// An interval of zero or less means write straight away instead of waiting for the
			// timer.
			if (ActionLoggerSettings.Instance().FileSaveInterval <= 0)
			{
				lock (mySync)
				{
					Save();
				}
				myTimer.Enabled = false;
			}
			else
			{
				// The interval is reassigned only when the setting has changed, so later settings
				// take effect without rebuilding the timer.
				if (myTimer.Interval != ActionLoggerSettings.Instance().FileSaveInterval * 60 * 1000)
				{
					myTimer.Interval = (ActionLoggerSettings.Instance().FileSaveInterval * 60 * 1000);
				}

				myTimer.Enabled = true;
			}
		}
	}

	public void Start()
	{
		myTimer.Enabled = false;

		lock (mySync)
		{
			Save();
		}
	}

	private void OnTimedEvent(object sender, ElapsedEventArgs e)
	{
		lock (mySync)
		{
			Save();
		}
	}

	private void Save()
	{
		ActionLogEntry actionItem;

		// Peek comes before the write and Dequeue after it, so an entry whose write throws stays
		// at the head for the next flush.
		while (myCaptureActions.Count > 0)
		{
			actionItem = myCaptureActions.Peek();

			Save(actionItem);

			myCaptureActions.Dequeue();
		}
	}

		
	private void Save(ActionLogEntry actionItem)
	{
		string sFileName = "";
		try
		{
			// Gives one folder per day, named like 20240131, and one file per instance-name hash
			// inside it.
			var directory = Directory.CreateDirectory(Path.Combine(ActionLoggerSettings.Instance().FileSaveMainPath, DateTime.Today.ToString("yyyyMMdd")));

			string hash = actionItem.InstanceName.GetHashCode().ToString();

			sFileName = Path.Combine(directory.FullName, hash + ".xml");

			object sync = mySync;
			
			// Callers already hold mySync; Monitor is re-entrant, so entering again here does not
			// block.
			Monitor.Enter(sync);
			try
			{
				SaveToFile(sFileName, actionItem);
			}
			// file may be locked 
			catch (Exception)
			{
				// The retry uses a name with the current time added, so the entry lands in a
				// separate file.
				sFileName = Path.Combine(directory.FullName, hash + "." + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xml");

				SaveToFile(sFileName, actionItem);
			}
			finally
			{
				Monitor.Exit(sync);
			}
		}
		catch (Exception exc)
		{
			// The exception gets file and instance details attached and is rethrown with its stack
			// intact.
			exc.Data.Add("FileName", sFileName);
			exc.Data.Add("InstanceName", actionItem.InstanceName);
			exc.Data.Add("DatabaseCount", actionItem.DatabaseName.Length);
			throw;
		}
	}

	private void SaveToFile(string fileName, ActionLogEntry actionItem)
	{
		var settings = new XmlWriterSettings();
		settings.OmitXmlDeclaration = true;

		// Append mode with no declaration: each call adds one more History element, so the file
		// holds a series of root elements.
		using (var streamWriter = new StreamWriter(fileName, true))
		using (var writer = XmlWriter.Create(streamWriter, settings))
		{
			writer.WriteStartElement("History");

			writer.WriteStartElement("Date");    
			writer.WriteCData(actionItem.ActionTime.ToString("yyyy-MM-dd_HH:mm:ss.fff"));   
			writer.WriteEndElement();            

			writer.WriteStartElement("Instance");                  
			writer.WriteCData(actionItem.InstanceName);                  
			writer.WriteEndElement();          

			writer.WriteStartElement("Database");                  
			writer.WriteCData(actionItem.DatabaseName);                  
			writer.WriteEndElement();          

			writer.WriteStartElement("Query");                  
			writer.WriteCData(actionItem.Query);                  
			writer.WriteEndElement();          

			writer.WriteStartElement("Result");                  
			writer.WriteCData(actionItem.Result);                  
			writer.WriteEndElement();          

			writer.WriteEndElement();            
		}
	}
}
