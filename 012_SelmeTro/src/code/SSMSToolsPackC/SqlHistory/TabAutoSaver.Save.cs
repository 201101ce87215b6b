using EnvDTE;
using SSMSToolsPackFeatures.SqlHistory;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;

/// <summary>
/// The other half of <see cref="TabAutoSaver"/>: every interval the text of each open SQL tab is saved to the
/// day's folder under the tab-content path, as "&lt;ticks&gt;_&lt;tab name&gt;.txt", unless the day already holds
/// a snapshot with the same text.
/// </summary>
internal sealed partial class TabAutoSaver
{
    public TabAutoSaver()
    {
        _lockObject = new object();
        _timerLoggingHistory = new System.Timers.Timer { AutoReset = true };
        _timerLoggingHistory.Elapsed += timer_Elapsed;
        if (HistoryLoggerSettings.a().TabContentSaveEnabled && HistoryLoggerSettings.a().TabContentSaveInterval > 0)
        {
            _timerLoggingHistory.Interval = HistoryLoggerSettings.a().TabContentSaveInterval * 1000;
            _timerLoggingHistory.Start();
        }
    }

    // Saves the tabs into today's folder.
    private void e()
    {
        Save(Path.Combine(HistoryLoggerSettings.a().TabContentSaveMainPath, DateTime.Today.ToString("yyyy-MM-dd")));
    }

    private DocumentInfo n(TextDocument document)
    {
        Document parent = document.Parent;
        return new DocumentInfo
        {
            DocumentName = parent.Name,
            FullPath = parent.FullName,
            FileName = Path.GetFileName(parent.FullName),
            Language = document.Language,
            Content = document.StartPoint.CreateEditPoint().GetText(document.EndPoint),
            IsSaved = parent.Saved,
            Connection = SettingsConnectionHost.GetWindowConnection(parent.ActiveWindow)
        };
    }

    // Writes a snapshot of every SQL tab whose text the folder does not hold yet.
    private void k(string folder)
    {
        lock (_lockObject)
        {
            Directory.CreateDirectory(folder);
            HashSet<int> saved = new HashSet<int>(Directory.GetFiles(folder, "*.txt").Select(GetHashForFile));
            foreach (DocumentInfo document in GetSqlDocuments())
            {
                if (document.Content.Trim() == "" || !saved.Add(GetHash(document.Content)))
                {
                    continue;
                }
                string name = string.Concat(Path.GetFileNameWithoutExtension(document.DocumentName).Split(Path.GetInvalidFileNameChars()));
                File.WriteAllText(Path.Combine(folder, DateTime.Now.Ticks + "_" + name + ".txt"), document.Content);
            }
        }
    }

    // Removes snapshots of the folder whose text an older snapshot already holds.
    private void l(string folder)
    {
        lock (_lockObject)
        {
            HashSet<int> kept = new HashSet<int>();
            foreach (string file in Directory.GetFiles(folder, "*.txt").OrderBy(f => f, StringComparer.Ordinal))
            {
                if (!kept.Add(GetHashForFile(file)))
                {
                    File.Delete(file);
                }
            }
        }
    }
}
