using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public class TraceLog
{
    private static TraceSource ts;
    private static SourceSwitch traceLevelVerbose;
    private static SourceSwitch traceLevelError;

    static TraceLog()
    {
        ts = new TraceSource("SSMSToolsPackB11");
        traceLevelVerbose = new SourceSwitch("traceLevelVerbose");
        traceLevelError = new SourceSwitch("traceLevelError");
    }

    /// <summary>
    /// Setup tracing to a text file in a specified folder
    /// </summary>
    /// <param name="logFileName"></param>
    /// <param name="logFilePath"></param>
    public static void AttachFileListener(string logFileName, string logFilePath)
    {
        try
        {
            ts.Listeners.Clear();

            traceLevelVerbose.Level = SourceLevels.All;
            traceLevelError.Level = SourceLevels.Error;

            var textListener = new TextWriterTraceListener(Path.Combine(logFilePath, string.Format("{0}.txt", logFileName)));
            textListener.Filter = new EventTypeFilter(SourceLevels.All);

            ts.Listeners.Add(textListener);
        }
        catch (DirectoryNotFoundException ex)
        {
            traceLevelError.Level = SourceLevels.Off;
            traceLevelVerbose.Level = SourceLevels.Off;

            using (var errorFormHelper = new ErrorReportForm(ex))
            {
                errorFormHelper.ShowDialog();
            }
        }
    }

    public static void SetVerbose(bool isVerbose)
    {
        if (isVerbose)
        {
            ts.Switch = traceLevelVerbose;
        }
        else
        {
            ts.Switch = traceLevelError;
        }
    }

    /// <summary>
    /// Is verbose logging level enabled
    /// </summary>
    public static bool IsVerbose
    {
        get
        {
            return ts.Switch == traceLevelVerbose;
        }
    }

    /// <summary>
    /// Write a verbose trace message
    /// </summary>
    /// <param name="location"></param>
    /// <param name="message"></param>
    public static void LogInfo(string location, string message)
    {
        ts.TraceEvent(TraceEventType.Verbose, Thread.CurrentThread.ManagedThreadId, string.Format("[THREADID:{0}]-{1}  ({2})", DateTime.UtcNow.ToString("hh:mm:ss"), location, message));
    }

    /// <summary>
    /// Write an info level trace message
    /// </summary>
    /// <param name="location"></param>
    /// <param name="message"></param>
    public static void LogError(string location, string message)
    {
        ts.TraceEvent(TraceEventType.Information, Thread.CurrentThread.ManagedThreadId, string.Format("[T:{0}]-[{1}]-EXCEPTION ({2})", DateTime.UtcNow.ToString("hh:mm:ss"), location, message));
        FlushTrace();
    }

    /// <summary>
    /// Write an exception level trace message
    /// </summary>
    /// <param name="location"></param>
    /// <param name="message"></param>
    /// <param name="ex"></param>
    public static void LogException(string location, string message, Exception ex)
    {
        ts.TraceEvent(TraceEventType.Error, Thread.CurrentThread.ManagedThreadId, string.Format("[T:{0}]-[{1}]-EXCEPTION ({2}) {3}", DateTime.UtcNow.ToString("hh:mm:ss"), location, message, ArgumentFormatter.GetDeepExceptionSummary(ex)));
        FlushTrace();
    }

    /// <summary>
    /// Write a warning trace message
    /// </summary>
    /// <param name="location"></param>
    /// <param name="message"></param>
    public static void LogWarning(string location, string message)
    {
        ts.TraceEvent(TraceEventType.Warning, Thread.CurrentThread.ManagedThreadId, string.Format("[T:{0}]-[{1}]-WARNING ({2})", DateTime.UtcNow.ToString("hh:mm:ss"), location, message));
        FlushTrace();
    }

    /// <summary>
    /// Flush trace messages
    /// </summary>
    public static void FlushTrace()
    {
        try
        {
            ts.Flush();
        }
        catch {}
    }
}
