/*
 * Keeps TRACE defined so the TraceSource.TraceEvent calls below, which are conditional on TRACE,
 * stay compiled in. A single static TraceSource alternates between two SourceSwitch objects.
 * IsEnabled is true only while enabledSwitch is attached. The static constructor attaches neither
 * switch, so SetEnabled(true) must be called before anything is logged as enabled. Warning,
 * exception and verbose events flush after writing, and information events do not.
 */
#define TRACE
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;

using SSMSToolsPackB;
using SSMSToolsPackB.Diagnostics;
using PostSharp;

public class DiagnosticsLog {
    private static TraceSource traceSource;
    private static SourceSwitch enabledSwitch;
    private static SourceSwitch disabledSwitch;
    /// <summary>
    /// Clearing the listeners first means repeated calls replace the file listener rather than
    /// adding another one. Only DirectoryNotFoundException is handled. In that case both switch
    /// levels are reset and an error dialog is shown modally. Any other exception reaches the
    /// caller.
    /// </summary>
    public static void StartFileTracing(string name, string folder) {
        TextWriterTraceListener listener;
        ErrorReportForm errorForm;
        try {
            traceSource.Listeners.Clear();
            listener = new TextWriterTraceListener(Path.Combine(folder, string.Format(StringConstants.fe(21016), name)), StringConstants.fe(21054));
            listener.Filter = new EventTypeFilter(SourceLevels.All);
            traceSource.Listeners.Add(listener);
            enabledSwitch.Level = SourceLevels.All;
            disabledSwitch.Level = (SourceLevels)IntConstants.fi(125);
        } catch (DirectoryNotFoundException ex) {
            disabledSwitch.Level = (SourceLevels)IntConstants.fi(0);
            enabledSwitch.Level = (SourceLevels)IntConstants.fi(0);
            errorForm = new ErrorReportForm(ex);
            try {
                errorForm.ShowDialog();
            } finally {
                errorForm.Dispose();
            }
        }
    }
    public static void SetEnabled(bool enabled) {
        // Swapping the switch object, not its level, is what IsEnabled checks by reference.
        traceSource.Switch = enabled ? enabledSwitch : disabledSwitch;
    }
    public static bool IsEnabled {
        get {
            return traceSource.Switch == enabledSwitch;
        }
    }
    /// <summary>
    /// Unlike the other log methods, this one does not flush, so entries can stay buffered until a
    /// later flush.
    /// </summary>
    public static void LogInformation(string source, string message) {
        traceSource.TraceEvent((TraceEventType)IntConstants.fi(36), Thread.CurrentThread.ManagedThreadId, string.Format(StringConstants.fe(21197), DateTime.UtcNow.ToString(StringConstants.fe(21212)), source, message));
    }
    public static void LogWarning(string source, string message) {
        traceSource.TraceEvent((TraceEventType)IntConstants.fi(37), Thread.CurrentThread.ManagedThreadId, string.Format(StringConstants.fe(21240), DateTime.UtcNow.ToString(StringConstants.fe(21131)), source, message));
        FlushTrace();
    }
    public static void LogException(string source, string message, Exception exception) {
        traceSource.TraceEvent((TraceEventType)IntConstants.fi(5), Thread.CurrentThread.ManagedThreadId, string.Format(StringConstants.fe(21143), DateTime.UtcNow.ToString(StringConstants.fe(21178)), source, message, AppUtilities.FormatExceptionDetails(exception)));
        FlushTrace();
    }
    public static void LogVerbose(string source, string message) {
        traceSource.TraceEvent((TraceEventType)IntConstants.fi(120), Thread.CurrentThread.ManagedThreadId, string.Format(StringConstants.fe(21318), DateTime.UtcNow.ToString(StringConstants.fe(21328)), source, message));
        FlushTrace();
    }
    public static void FlushTrace() {
        // Any flush failure is swallowed, so logging never throws from here.
        try {
            traceSource.Flush();
        } catch {
        }
    }
    static DiagnosticsLog() {
        traceSource = new TraceSource(StringConstants.fe(21372));
        enabledSwitch = new SourceSwitch(StringConstants.fe(21262));
        disabledSwitch = new SourceSwitch(StringConstants.fe(21255));
    }
}
