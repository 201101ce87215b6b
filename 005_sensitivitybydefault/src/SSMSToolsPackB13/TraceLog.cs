/*
 * Static trace logger built on one TraceSource that writes to a text file; defining TRACE here
 * keeps the TraceEvent calls, which are conditional on that symbol, compiled in. Switch logs
 * everything, while Switch2 is limited to errors and activity tracing. SetEnabled attaches one of
 * the two, and IsEnabled reports whether the full one is attached. Initialize attaches the file
 * listener and sets both switch levels.
 */
#define TRACE
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

#pragma warning disable 1591

public class TraceLog
{
    private static TraceSource TraceSource;
    private static SourceSwitch Switch;
    private static SourceSwitch Switch2;

    static TraceLog()
    {
        TraceSource = new TraceSource(ResourceDecryptor.LookupString(19927));
        Switch = new SourceSwitch(ResourceDecryptor.LookupString(19905));
        Switch2 = new SourceSwitch(ResourceDecryptor.LookupString(19966));
    }

    public static void Initialize(string fileName, string logdir)
    {
        TextWriterTraceListener listener = null;

        try
        {
            // Clearing also removes any existing listener, including the default one, so output
            // goes only to this file and a repeated Initialize replaces the file rather than
            // adding a second one.
            TraceSource.Listeners.Clear();

            // A fileName of trace gives trace.log inside logdir.
            string path1 = Path.Combine(logdir, string.Format("{0}.log", fileName));
            listener = new TextWriterTraceListener(path1, "TextLogger");
            // The filter passes all levels, so the attached switch alone decides what gets
            // written.
            listener.Filter = new EventTypeFilter(SourceLevels.All);
            TraceSource.Listeners.Add(listener);
            Switch.Level = SourceLevels.All;
            Switch2.Level = SourceLevels.Error | SourceLevels.ActivityTracing;
        }
        catch (DirectoryNotFoundException ex)
        {
            // Turning both switches off means nothing is traced, whichever switch is attached; the
            // error is then shown to the user.
            Switch2.Level = SourceLevels.Off;
            Switch.Level = SourceLevels.Off;
            using (var errorForm = new ErrorReportForm(ex) { })
            errorForm.ShowDialog();
        }
    }

    public static void SetEnabled(bool val)
    {
        if (val)
            TraceSource.Switch = Switch;
        else
            TraceSource.Switch = Switch2;
    }
    /// <summary>
    /// Reference comparison, so this is true only after SetEnabled(true); the TraceSource's own
    /// initial switch counts as disabled.
    /// </summary>
    public static bool IsEnabled => TraceSource.Switch == Switch;
    public static void LogInformation(string pname, string vals)
    {
        // Each line carries the thread id, a UTC timestamp and a marker prefix. Information lines
        // use five fractional digits and skip the flush, so they may wait in the buffer until the
        // next flushed write.
        TraceSource.TraceEvent(TraceEventType.Information, Thread.CurrentThread.ManagedThreadId, string.Format("+++ {0}: {1}({2})", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fffff UTC"), pname, vals));
    }

    public static void LogWarning(string fnName, string vals)
    {
        TraceSource.TraceEvent(TraceEventType.Warning, Thread.CurrentThread.ManagedThreadId, string.Format("--- {0}: {1}({2})", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss UTC"), fnName, vals));
        Flush();
    }
    public static void LogError(string fnName, string vals, Exception exc)
    {
        TraceSource.TraceEvent(TraceEventType.Error, Thread.CurrentThread.ManagedThreadId, string.Format("!!! {0}: {1}({2})\n{3}", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss UTC"), fnName, vals, Formatter.l(exc)));
        Flush();
    }
    public static void LogVerbose(string fnName, string vals)
    {
        TraceSource.TraceEvent(TraceEventType.Verbose, Thread.CurrentThread.ManagedThreadId, string.Format("fff {0}: {1}({2})", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss UTC"), fnName, vals));
        Flush();
    }

    /// <summary>
    /// Flush errors are swallowed so that a failing log file does not throw into the logging
    /// caller.
    /// </summary>
    public static void Flush()
    {
        try
        {
            TraceSource.Flush();
        }
        catch
        {
        }
    }
}
