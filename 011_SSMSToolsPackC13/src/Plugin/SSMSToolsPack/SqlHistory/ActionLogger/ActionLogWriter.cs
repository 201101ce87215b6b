/*
 * Queues action log entries and writes each one as an XML fragment appended to a file in a per-day
 * folder. Entries are written either right away or by a repeating timer, depending on the current
 * settings. Record enqueues an entry and then either arms the timer or drains the queue on the
 * calling thread, and the timer handler and Stop drain it too. Every enqueue and every drain runs
 * under one lock object, so the timer thread and callers never touch the queue at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed class C13ActionLogWriter
{
    #region Variables

    /// <summary>
    /// Guards the queue and every drain, shared by callers and the timer thread.
    /// </summary>
    private readonly object _lockObject;
    /// <summary>
    /// AutoReset is true, so once enabled this fires every interval until it is disabled.
    /// </summary>
    private readonly System.Timers.Timer _fileSaveTimer;
    private readonly Queue<C13ActionLogEntry> _fileWriteQueue;

    #endregion

    #region Constructors

    public C13ActionLogWriter()
    {
        _lockObject = new object();

        // 1024 is only the starting capacity, not a limit on queued entries.
        _fileWriteQueue = new Queue<C13ActionLogEntry>(1024);

        _fileSaveTimer = new System.Timers.Timer();
        _fileSaveTimer.AutoReset = true;

        _fileSaveTimer.Elapsed += this.OnFileSaveTimerElapsed;

        // The interval setting is in seconds, so 5 becomes 5000 ms. Nothing starts when saving is
        // off or the interval is zero or negative.
        if (ActionLoggerSettings.Instance().FileSaveEnabled)
        {
            if (ActionLoggerSettings.Instance().FileSaveInterval > 0)
            {
                _fileSaveTimer.Interval = ActionLoggerSettings.Instance().FileSaveInterval * 1000;

                _fileSaveTimer.Start();
            }
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Settings are read again on every call, so changes to the enabled flag or the interval take
    /// effect on the next entry.
    /// </summary>
    public void Record(C13ActionLogEntry entry)
    {
        if (ActionLoggerSettings.Instance().FileSaveEnabled)
        {
            lock (_lockObject)
            {
                _fileWriteQueue.Enqueue(entry);
            }

            if (ActionLoggerSettings.Instance().FileSaveInterval > 0)
            {
                if (_fileSaveTimer.Interval != ActionLoggerSettings.Instance().FileSaveInterval * 1000)
                {
                    _fileSaveTimer.Interval = ActionLoggerSettings.Instance().FileSaveInterval * 1000;
                }
                _fileSaveTimer.Enabled = true;
            }
            else
            {
                // An interval of zero or less means no batching, so the queue, including this
                // entry, is written right away.
                lock (_lockObject)
                {
                    _writeFiles();
                }
                _fileSaveTimer.Enabled = false;
            }
        }
        else
        {
            // With saving off, this entry is not queued, but anything queued earlier is still
            // written.
            if (_fileSaveTimer != null)
            {
                _fileSaveTimer.Enabled = false;
            }

            lock (_lockObject)
            {
                _writeFiles();
            }
        }
    }

    /// <summary>
    /// Disables the timer and then flushes whatever is still queued. A timer callback already
    /// running finishes first, because both hold the same lock.
    /// </summary>
    public void Stop()
    {
        if (_fileSaveTimer != null)
        {
            _fileSaveTimer.Enabled = false;
        }
        lock (_lockObject)
        {
            _writeFiles();
        }
    }

    #endregion

    #region Private methods

    private void OnFileSaveTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        lock (_lockObject)
        {
            _writeFiles();
        }
    }

    private void _writeFiles()
    {
        while (_fileWriteQueue.Count > 0)
        {
            // Each entry is removed only after its write succeeds. If a write throws, that entry
            // and everything behind it stay queued and are retried on the next drain.
            C13ActionLogEntry peekEvent = _fileWriteQueue.Peek();
            _writeFile(peekEvent);
            _fileWriteQueue.Dequeue();
        }
    }

    private void _writeFile(C13ActionLogEntry entry)
    {
        string filePath = "";
        try
        {
            // Creates, or reuses, a folder under the main path named with today's date as eight
            // digits, year then month then day.
            DirectoryInfo directoryInfo =
                Directory.CreateDirectory(Path.Combine(ActionLoggerSettings.Instance().FileSaveMainPath,
                    DateTime.Today.ToString("yyyyMMdd")));

            filePath = Path.Combine(directoryInfo.FullName, entry.h + ".xml");

            // The caller already holds this lock, and C# locks are re-entrant, so this does not
            // block.
            lock (_lockObject)
            {
                try
                {
                    _writeFileHelper(filePath, entry);
                }
                catch
                {
                    // If the first write fails, it tries once more with a time-of-day suffix. If
                    // that also fails, the outer catch handles it.
                    filePath = Path.Combine(directoryInfo.FullName,
                        entry.h + "_" + DateTime.Now.ToString("HHmmss") + ".xml");
                    _writeFileHelper(filePath, entry);
                }
            }
        }
        catch (Exception ex)
        {
            // Attaches the path and entry details to the exception, then rethrows it with its
            // original stack.
            ex.Data.Add("FilePath", filePath);
            ex.Data.Add("ModuleName", entry.j);
            ex.Data.Add("ObjectName", entry.c);
            ex.Data.Add("ObjectTextLength", entry.d.Length);
            throw;
        }
    }

    private void _writeFileHelper(string filePath, C13ActionLogEntry entry)
    {
        // Entries with j set and b still at its default value are skipped entirely.
        if (entry.j && entry.b == DateTime.MinValue)
        {
            return;
        }

        XmlWriterSettings settings = new XmlWriterSettings
        {
            CheckCharacters = false,
            OmitXmlDeclaration = true
        };

        // The file is opened in append mode and the XML declaration is omitted, so one file can
        // build up several HistoryItem fragments. CheckCharacters is off, so characters that are
        // invalid in XML are written without raising an error.
        using (StreamWriter streamWriter = new StreamWriter(filePath, true))
        using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
        {
            writer.WriteStartElement("HistoryItem");

            if (!entry.j)
            {
                writer.WriteStartElement("ActionDetails");
                writer.WriteCData(entry.f);
                writer.WriteEndElement();

                writer.WriteStartElement("ActionType");
                writer.WriteCData(entry.e);
                writer.WriteEndElement();

                writer.WriteStartElement("ObjectName");
                writer.WriteCData(entry.c);
                writer.WriteEndElement();

                // The "o" format is round-trip, keeping the full precision and the time zone kind.
                string actionTime = entry.a.ToString("o");
                writer.WriteStartElement("ActionTime");
                writer.WriteCData(actionTime);
                writer.WriteEndElement();

                writer.WriteStartElement("ObjectText");
                writer.WriteCData(entry.d);
                writer.WriteEndElement();
            }
            else
            {
                // The attribute has to be written before any child element, or XmlWriter throws.
                writer.WriteAttributeString("IsPermanent", "true");

                string actionTime = entry.a.ToString("o");
                writer.WriteStartElement("ActionTime");
                writer.WriteCData(actionTime);
                writer.WriteEndElement();

                string lastConnectionTime = entry.b.ToString("o");
                writer.WriteStartElement("ActionTime");
                writer.WriteCData(lastConnectionTime);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }

    #endregion
}
