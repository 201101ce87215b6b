/*
 * Writes timestamped trace events, each tagged with the current thread id, through one static
 * TraceSource. The source is switched between two SourceSwitch objects held for on and off. The
 * static constructor creates the source and both switches. AddFileListener replaces every listener
 * with one text file and sets the switch levels, and SetEnabled picks which switch the source
 * uses. Warning, error and critical events flush at once; information events are not flushed here.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

// ReSharper disable once CheckNamespace
public class TraceLogger {
  #region Trace source and switches

  private static TraceSource _traceSource;
  private static SourceSwitch _switchOn;
  private static SourceSwitch _switchOff;

  #endregion

  #region AddAndSetFile

  public static void AddFileListener(string name, string folder) {
    try {
      _traceSource.Listeners.Clear();
      // With folder "logs" and name "app" the file is "logs\app-B.log".
      var listener = new TextWriterTraceListener(Path.Combine(folder, string.Format(@"{0}-B.log", name)), @"FileListener");
      _traceSource.Listeners.Add(listener);
      listener.Filter = new EventTypeFilter(SourceLevels.All);
      _switchOff.Level = SourceLevels.Off;
      _switchOn.Level = SourceLevels.All;
    } catch (DirectoryNotFoundException ex) {
      // Listeners were already cleared, and both switches pass nothing, so no event is written
      // whichever switch is selected.
      _switchOff.Level = SourceLevels.Off;
      _switchOn.Level = SourceLevels.Off;
      using (var form = new ErrorReportForm(ex)) form.ShowDialog();
    }
  }

  #endregion AddAndSetFile

  #region TraceOnOff

  public static void SetEnabled(bool enabled) {
    if (enabled) {
      _traceSource.Switch = _switchOn;
    } else {
      _traceSource.Switch = _switchOff;
    }
  }

  #endregion

  #region IsEnabled

  /// <summary>
  /// This compares against the on switch, so it reads false until SetEnabled(true) is called,
  /// because the source starts with its own default switch.
  /// </summary>
  public static bool IsEnabled { get => Equals(_traceSource.Switch, _switchOn); }

  #endregion

  #region TraceInformation

  public static void LogInformation(string source, string message) {
    // "hh" is a 12-hour clock over UTC, and the format ends in a space, giving text such as
    // "01:05:09.123 ; source; message".
    _traceSource.TraceEvent(TraceEventType.Information, Thread.CurrentThread.ManagedThreadId,
                  string.Format(@"{0}; {1}; {2}", DateTime.UtcNow.ToString(@"hh:mm:ss.fff "), source, message));
  }

  #endregion

  #region Error/Critical/Warning/Information

  public static void LogWarning(string source, string message) {
    _traceSource.TraceEvent(TraceEventType.Warning, Thread.CurrentThread.ManagedThreadId,
                  string.Format(@"{0}; {1}; {2}", DateTime.UtcNow.ToString(@"hh:mm:ss.fff "), source, message));
    FlushTrace();
  }

  public static void LogException(string source, string message, Exception exception) {
    _traceSource.TraceEvent(TraceEventType.Error, Thread.CurrentThread.ManagedThreadId,
                  string.Format(@"{0}; {1}; {2}; {3}", DateTime.UtcNow.ToString(@"hh:mm:ss.fff "), source, message, AppHelpers.DescribeException(exception)));
    FlushTrace();
  }

  public static void LogCritical(string source, string message) {
    _traceSource.TraceEvent(TraceEventType.Critical, Thread.CurrentThread.ManagedThreadId,
                  string.Format(@"{0}; {1}; {2}", DateTime.UtcNow.ToString(@"hh:mm:ss.fff "), source, message));
    FlushTrace();
  }

  #endregion

  #region Flush

  public static void FlushTrace() {
    try {
      // Flush errors are swallowed, so the logging calls never throw from flushing.
      _traceSource.Flush();
    } catch { }
  }

  #endregion

  static TraceLogger() {
    _traceSource = new TraceSource(@"The whole evil");
    _switchOn = new SourceSwitch(@"Switch On");
    _switchOff = new SourceSwitch(@"Switch Off");
  }
}
