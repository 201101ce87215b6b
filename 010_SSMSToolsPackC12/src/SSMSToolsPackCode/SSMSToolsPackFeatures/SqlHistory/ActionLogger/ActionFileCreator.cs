/*
 * Queues history entries in memory and writes each one as an XML fragment into a per-day folder
 * under the configured save path. Log enqueues entries, and TimerProc, Start or a settings change
 * flush the queue through Save. Save drains the queue one entry at a time and builds the file
 * path; the two-argument Save writes the XML. One lock object guards the queue and every flush, so
 * timer callbacks and callers never write at the same time.
 */
#pragma warning disable 1591

#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Xml;

using SSMSToolsPackFeatures.SqlHistory;

#endregion

internal sealed class ActionLogger
{
    private object write_lock;
    private readonly Timer _timer;
    private readonly Queue<FolderEntry> _actions;


    public ActionLogger()
    {
        write_lock = new object();
        // Entries wait here until the next flush; the lock guards every access.
        _actions = new Queue<FolderEntry>(65);


        _timer = new Timer();
        _timer.AutoReset = true;

        _timer.Elapsed += TimerProc;

        if (ActionLoggerSettings.a().FileSaveEnabled)
        {
            if (ActionLoggerSettings.a().FileSaveInterval > 0)
            {
                // The setting is in minutes and the timer wants milliseconds, so 5 becomes 300000.
                _timer.Interval = ActionLoggerSettings.a().FileSaveInterval * 1000 * 60;
                _timer.Start();
            }
        }
    }

    public void Log(FolderEntry action)
    {
        if (ActionLoggerSettings.a().FileSaveEnabled)
        {
            lock (write_lock)
            {
                _actions.Enqueue(action);
            }

            // A changed interval is picked up on the next Log call. If the setting dropped to zero
            // or below, the queue is flushed at once and the timer stays off.
            if (_timer.Interval != ActionLoggerSettings.a().FileSaveInterval*1000*60)
            {
                if (ActionLoggerSettings.a().FileSaveInterval <= 0)
                {
                    lock (write_lock)
                    {
                        Save();
                    }
                    _timer.Enabled = false;
                    return;
                }
                _timer.Interval = ActionLoggerSettings.a().FileSaveInterval*1000*60;
            }

            _timer.Enabled = true;
        }
        else
        {
            // With file saving turned off, the timer stops and anything already queued is still
            // written out.
            if (_timer != null)
                _timer.Enabled = false;
            lock (write_lock)
            {
                Save();
            }
        }
    }

    /// <summary>
    /// Stops the periodic timer and flushes the queue right away under the lock.
    /// </summary>
    public void Start()
    {
        if (_timer != null)
            _timer.Enabled = false;
        lock (write_lock)
        {
            Save();
        }
    }

    private void TimerProc(object sender, ElapsedEventArgs e)
    {
        lock (write_lock)
        {
            Save();
        }
    }

    private void Save()
    {
        // Peek comes before Dequeue, so an entry whose write throws stays at the head of the queue
        // and is retried on the next flush.
        while (_actions.Count > 0)
        {
            var saveTarget = _actions.Peek();

            Save(saveTarget);

            _actions.Dequeue();
        }
    }

    private void Save(FolderEntry action)
    {
        string filePath = "";
        try
        {
            // Create directory if neesed
            var documentDir = ActionLoggerSettings.a().FileSaveMainPath;

            // CreateDirectory does nothing if the folder already exists. Files are grouped by
            // today's date, for example "2024-01-31".
            var actionDir = Directory.CreateDirectory(Path.Combine(documentDir, DateTime.Today.ToString(@"yyyy-MM-dd")));
                // Create today's logging directory

            filePath = Path.Combine(actionDir.FullName, action.SortOrder.ToString() + ".xml");

            // Save log file into local directory
            lock (write_lock)
            {
                // The lock is re-entrant, so taking it again inside an outer flush is harmless. If
                // the SortOrder file can't be written, a time suffix is added, giving a name such
                // as "3_142530123.xml".
                try
                {
                    Save(filePath, action);
                }
                catch
                {
                    filePath = Path.Combine(actionDir.FullName, action.SortOrder.ToString() + "_" + DateTime.Now.ToString("HHmmssfff") + ".xml");
                    Save(filePath, action);
                }
            }
        }
        catch (Exception e)
        {
            // Adds the file path and some entry fields to the exception's data before rethrowing
            // it, so the failed entry can be identified.
            e.Data.Add("FilePath", filePath);
            e.Data.Add("ActionTimestamp", action.IsPinned);
            e.Data.Add("StartTime", action.Name);
            e.Data.Add("ContentSize", action.Path.Length);
            throw;
        }
    }

    private void Save(string filePath, FolderEntry action)
    {
        // Pinned entries with no modification time are skipped and produce no file content.
        if (action.IsPinned && action.Modified == DateTime.MinValue)
            return;
        var xtw = new XmlWriterSettings();
        // The writer doesn't check characters, so text that isn't valid XML is still written
        // rather than throwing. The declaration is left out because the file is opened for append
        // and may get several AC fragments.
        xtw.CheckCharacters = false;
        xtw.OmitXmlDeclaration = true;
        using (var streamWriter = new StreamWriter(filePath, true))
        using (XmlWriter xmlTextWriter = XmlWriter.Create(streamWriter, xtw))
        {
            xmlTextWriter.WriteStartElement("AC");

            // Pinned entries store only the two timestamps, marked with ISQ="0". Other entries
            // store filter, description, name, creation time and path, each as CDATA.
            if (action.IsPinned)
            {
                xmlTextWriter.WriteAttributeString("ISQ", "0");

                var time = action.Created.ToString("yyyy-MM-dd HH:mm:ss.fff");
                xmlTextWriter.WriteStartElement("T");
                xmlTextWriter.WriteCData(time);
                xmlTextWriter.WriteEndElement();

                var str = action.Modified.ToString("yyyy-MM-dd HH:mm:ss.fff");
                xmlTextWriter.WriteStartElement("T1");
                xmlTextWriter.WriteCData(str);
                xmlTextWriter.WriteEndElement();
            }
            else
            {
                xmlTextWriter.WriteStartElement("C");
                xmlTextWriter.WriteCData(action.Filter);
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("D");
                xmlTextWriter.WriteCData(action.Description);
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("S");
                xmlTextWriter.WriteCData(action.Name);
                xmlTextWriter.WriteEndElement();

                var time = action.Created.ToString("yyyy-MM-dd HH:mm:ss.fff");
                xmlTextWriter.WriteStartElement("T");
                xmlTextWriter.WriteCData(time);
                xmlTextWriter.WriteEndElement();

                xmlTextWriter.WriteStartElement("I");
                xmlTextWriter.WriteCData(action.Path);
                xmlTextWriter.WriteEndElement();
            }

            xmlTextWriter.WriteEndElement();
        } //closing because need to force it to write file changes to disk
    }
}
