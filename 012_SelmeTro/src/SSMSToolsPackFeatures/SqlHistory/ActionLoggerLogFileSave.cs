using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Xml;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// Buffers history entries and appends each to an XML file under a per-day folder, either at once
/// or on an hourly timer.
/// </summary>
internal sealed class ActionLogWriter2
{
	// Private variables.
	//
	private object wlaLock;
	/// <summary>
	/// Every read and write of this queue happens while holding wlaLock.
	/// </summary>
	private Queue<SqlHistoryEntry> wActionLogEntries;
	private Timer wTimer;


	// Constructor - wire up private variables.
	//
	public ActionLogWriter2()
	{
		wlaLock = new object();
		wActionLogEntries = new Queue<SqlHistoryEntry>(100);

		// Setup timer.
		//
		wTimer = new Timer();
		wTimer.AutoReset = true;
		wTimer.Elapsed += Wtimer_Elapsed;

		// Start timer - if appropriate.
		//
		if (HistoryLoggerSettings.a().FileSaveEnabled == true &&
		    HistoryLoggerSettings.a().FileSaveInterval > 0)
		{
			// The setting is in hours and Interval is in milliseconds, so 2 becomes 7,200,000.
			wTimer.Interval = HistoryLoggerSettings.a().FileSaveInterval * 3600000;
			wTimer.Start();
		}
	}


	// Queue new entry - inserts into Queue then procs queue.
	//
	public void Log(SqlHistoryEntry entry)
	{
		// While saving is off the new entry is not queued, but entries queued earlier are still
		// written.
		if (HistoryLoggerSettings.a().FileSaveEnabled == false)
		{
			// Ensure Timer been disabled - occurs on setting changed.
			//
			wTimer.Enabled = false;

			// Setting Off - ensure any Queue items are processed.
			//
			lock (wlaLock)
			{
				ProcessQueue();
			}

			// And thats it !!
		}
		else
		{
			// Setting On...
			//
			// Queue item.
			//
			lock (wlaLock)
			{
				wActionLogEntries.Enqueue(entry);
			}

			if (HistoryLoggerSettings.a().FileSaveInterval <= 0)
			{
				// Save Interval <= 0 - means : Write items to 'Actual' File immediately.  So write 'Queued' items now.
				//
				lock (wlaLock)
				{
					ProcessQueue();
				}
				wTimer.Enabled = false;
			}
			else
			{
				// Has 'Interval' setting changed ?  If so - change it for 'Timer'.
				//
				if (wTimer.Interval != HistoryLoggerSettings.a().FileSaveInterval * 3600000)
				{
					// Setting Interval on a running timer restarts its countdown, so it is only
					// assigned when the value differs.
					wTimer.Interval = HistoryLoggerSettings.a().FileSaveInterval * 3600000;
				}

				wTimer.Enabled = true;
			}
		}
	}


	// Public process - ensure any Queue items are processed.
	//
	public void Stop()
	{
		// Ensure any Queue items are processed.
		//

		// Stop internal Timer.
		//
		wTimer.Enabled = false;
		lock (wlaLock)
		{
			ProcessQueue();
		}
	}


	// Event handler - Timer.Interval Elapsed - process any Queue items.
	//
	private void Wtimer_Elapsed(object sender, ElapsedEventArgs e)
	{
		// Elapsed runs on a thread-pool thread, and the lock keeps it from overlapping Log and
		// Stop.
		lock (wlaLock)
		{
			ProcessQueue();
		}
	}


	// Process Queued items - writing to 'Actual' Files.
	//
	private void ProcessQueue()
	{
		// The entry is removed only after it saves, so if the save throws it stays at the head and
		// is retried on the next run.
		while (wActionLogEntries.Count > 0)
		{
			// Get oldest item.
			//
			SqlHistoryEntry w = wActionLogEntries.Peek();

			// Save item.
			//
			SaveActionLogEntry(w);

			// Remove item.
			//
			wActionLogEntries.Dequeue();
		}
	}


	// Save SqlHistoryEntry item to its respective 'Actual' file.
	//
	private void SaveActionLogEntry(SqlHistoryEntry entry)
	{
		string sFilename = "";

		try
		{
			// Create '_FilePath' + Today directory.
			//
			string wDirectory = HistoryLoggerSettings.a().FileSaveMainPath;
			// CreateDirectory returns the existing folder when it is already there.
			DirectoryInfo wTodayDIR = Directory.CreateDirectory(Path.Combine(wDirectory, DateTime.Today.ToString("yyyy-MM-dd")));

			// File name.
			//
			sFilename = Path.Combine(wTodayDIR.FullName, entry.h + ".xml");

			// Callers already hold this lock, and Monitor locks are re-entrant, so this does not
			// block.
			lock (this.wlaLock)
			{
				// Call 'Save' process - which appends to any existing Xml file.
				//
				try
				{
					// Write file.
					//
					SaveActionLogEntry_XmlInsert(sFilename, entry);
				}
				catch
				{
					// Replacement 'File Name'.
					//
					sFilename = Path.Combine(wTodayDIR.FullName, entry.h + ".Conflict_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".xml");

					// Try again - re-throw if error.
					//
					SaveActionLogEntry_XmlInsert(sFilename, entry);
				}
			}
		}
		catch (Exception wex)
		{
			// Add some additional 'Context' to the Exception.
			//
			wex.Data.Add("FileName604256b04e2a44b0b2cef8540eaa215d_Current", sFilename);
			// This runs after the conflict-file retry has also failed.
			wex.Data.Add("ParentDBActionLogEntryGUID_6abb10ef46d84e3f97e81ff72f12c632", entry.j);
			wex.Data.Add("TriggeredDateTime_6abb10ef46d84e3f97e81ff72f12c632", entry.c);
			wex.Data.Add("DescriptionLength_6abb10ef46d84e3f97e81ff72f12c632", entry.d.Length);

			// Re-throw Exception.
			//
			throw;
		}
	}


	// Do 'Actual' insertion into specified File (using passed in SqlHistoryEntry).
	//
	private void SaveActionLogEntry_XmlInsert(string fileName, SqlHistoryEntry entry)
	{
		// When j is true and b is unset, the method returns before any file is opened or created.
		if (entry.j == true)
		{
			if (entry.b == DateTime.MinValue)
			{
				// No DateTime.
				//
				return;
			}
		}

		// Basic XmlDoc.
		//
		XmlWriterSettings wXmlWriterSettings = new XmlWriterSettings();
		// Entries are appended to the same file, so a declaration on each append would land in the
		// middle of the file.
		wXmlWriterSettings.OmitXmlDeclaration = true;
		wXmlWriterSettings.CheckCharacters = false;

		// Create Writers.
		//
		using (StreamWriter wStreamWriter = new StreamWriter(fileName, true))
		using (XmlWriter wXmlWriter = XmlWriter.Create(wStreamWriter, wXmlWriterSettings))
		{
			wXmlWriter.WriteStartElement("SqlHistoryEntry");
			if (entry.j == false)
			{
				// Username.
				//
				wXmlWriter.WriteStartElement("Username");
				wXmlWriter.WriteCData(entry.f);
				wXmlWriter.WriteEndElement();

				// SQL Statement.
				//
				wXmlWriter.WriteStartElement("SqlStatement");
				wXmlWriter.WriteCData(entry.e);
				wXmlWriter.WriteEndElement();

				// Connection String.
				//
				wXmlWriter.WriteStartElement("ConnectionString");
				wXmlWriter.WriteCData(entry.c);
				wXmlWriter.WriteEndElement();

				// Trigger Date.
				//
				wXmlWriter.WriteStartElement("TriggeredDateTime");
				wXmlWriter.WriteCData(entry.a.ToString("yyyy-MM-dd HH:mm:ss.fff"));
				wXmlWriter.WriteEndElement();

				// Description.
				//
				wXmlWriter.WriteStartElement("Description");
				wXmlWriter.WriteCData(entry.d);
				wXmlWriter.WriteEndElement();
			}
			else
			{
				// Root Attribute.
				//
				wXmlWriter.WriteAttributeString("g", "p");

				// Trigger Date.
				//
				wXmlWriter.WriteStartElement("TriggeredDateTime");
				wXmlWriter.WriteCData(entry.a.ToString("yyyy-MM-dd HH:mm:ss.fff"));
				wXmlWriter.WriteEndElement();

				// DateTime.
				//
				wXmlWriter.WriteStartElement("ELEMENT_NAME_PLACEHOLDER");
				wXmlWriter.WriteCData(entry.b.ToString("yyyy-MM-dd HH:mm:ss.fff"));
				wXmlWriter.WriteEndElement();
			}

			wXmlWriter.WriteEndElement();
		}
	}
}
