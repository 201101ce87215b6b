/*
 * Runs a timed pass over open query tabs while tab content saving is turned on in the settings.
 * Each timer tick calls Process, which first updates the timer interval from the current settings
 * and then continues with the save step. GetSqlDocuments collects the SQL-language text documents
 * from the host's windows. Two hashing methods apply the same 20-line block scheme, one to a
 * string and one to a file on disk, so the same lines give the same value within one process.
 */
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.SqlHistory;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;

internal sealed partial class TabAutoSaver
{
    private object _lockObject;
    /// <summary>
    /// Timer whose Interval is re-read from the settings on every pass through Process.
    /// </summary>
    private System.Timers.Timer _timerLoggingHistory;

    //
    private void timer_Elapsed(object sender, ElapsedEventArgs e)
    {
        Process();
    }

    //
    private void Process()
    {
        // When saving is disabled, the pass does nothing and the interval is left unchanged.
        if(HistoryLoggerSettings.a().TabContentSaveEnabled)
        {
            //update timer with new setting values
            int newTimerInterval= HistoryLoggerSettings.a().TabContentSaveInterval * 1000;
            // The interval is assigned only when it differs from the current value.
            if (_timerLoggingHistory.Interval != newTimerInterval)
                _timerLoggingHistory.Interval = newTimerInterval;

            //continue
            e();
        }
    }

    //
    private List<DocumentInfo> GetSqlDocuments()
    {
        //
        Func<Window, bool> tabFilter = w => w != null;
        Func<Window, TextDocument> textDocFinder = w => Doublet.a(w);
        // Null documents from the finder are dropped here, and uppercasing the language lets both
        // "sql" and "SQL" names match.
        Func<TextDocument, bool> filterSqlDocs = d => d != null && d.Language.ToUpper().StartsWith("SQL");

        //
        return WindowHost.q.Windows.OfType<Window>().Where(tabFilter).Select(textDocFinder).Where(filterSqlDocs).Select(d => n(d)).Where(ti => ti != null).ToList();
    }

    //
    ///
    /// <param name="sourceCode"></param>
    private int GetHash(string sourceCode)
    {
        //get hash code from each line, then get hash code of the hash codes
        StringBuilder sb1 = new StringBuilder();
        StringBuilder sb2 = new StringBuilder();
        using (StringReader sr = new StringReader(sourceCode))
        {
            int lineCount = 0;
            while(true)
            {
                string line = sr.ReadLine();
                if (line == null) break;

                //
                sb2.Append(line.GetHashCode());
                lineCount++;

                if(lineCount % 20 == 0)
                {
                    sb1.Append(sb2.ToString().GetHashCode());
                    sb2.Length = 0;
                }
            }

            //
            sb1.Append(sb2.ToString().GetHashCode());
            // The flush above runs even when the line count is an exact multiple of 20, so an
            // empty block's hash is added then. Empty input yields only that one value.
            sb2.Length = 0;
        }

        //
        return sb1.ToString().GetHashCode();
    }

    //
    ///
    /// <param name="path"></param>
    private int GetHashForFile(string path)
    {                
        StringBuilder sb1 = new StringBuilder();
        StringBuilder sb2 = new StringBuilder();
        // FileMode.Open throws if the file does not exist, and FileShare.Read still lets other
        // readers open the file.
        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            using (StreamReader sr = new StreamReader(fs))
            {
                int lineCount = 0;
                while (true)
                {
                    string line = sr.ReadLine();
                    if (line == null) break;

                    //
                    sb2.Append(line.GetHashCode());
                    lineCount++;

                    // This is the same block scheme as GetHash, applied to lines read from the
                    // file.
                    if (lineCount % 20 == 0)
                    {
                        sb1.Append(sb2.ToString().GetHashCode());
                        sb2.Length = 0;
                    }
                }

                //
                sb1.Append(sb2.ToString().GetHashCode());
                sb2.Length = 0;
            }
        }                

        //
        return sb1.ToString().GetHashCode();
    }

    ///
    /// <param name="autoFilePath"></param>
    public void Save(string autoFilePath)
    {
        //
        k(autoFilePath);

        //
        l(autoFilePath);
    }

    //
    public void Stop()
    {
        // Further ticks are stopped first, and then one last pass runs. That pass still depends on
        // the enabled setting.
        _timerLoggingHistory.Enabled = false;
        Process();
    }

    internal class ConnectionState
    {
        private string serverName;
        private UIConnectionInfo connectionInfo;
        private string label;
        private bool isActive;
        public ConnectionState() {
            // Server name and label start as empty strings rather than null, while the connection
            // info stays null and isActive stays false until they are set.
            SetServerName("");
            SetLabel("");
        }
        public string GetServerName() {                
            return serverName;
        }
        public void SetServerName(string value) {
            serverName = value;
        }
        public UIConnectionInfo GetConnectionInfo() {                
            return connectionInfo;
        }
        public void SetConnectionInfo(UIConnectionInfo value) {
            connectionInfo = value;
        }
        public string GetLabel() {                
            return label;
        }
        public void SetLabel(string value) {
            label = value;
        }
        public bool GetIsActive() {                
            return isActive;
        }
        public void SetIsActive(bool value) {
            isActive = value;
        }
    }

    //
    private class DocumentInfo
    {
        public string DocumentName;
        public string FullPath;
        public string FileName;
        public string Language;
        public string Content;
        public bool IsSaved;
        public UIConnectionInfo Connection;
    }
}
