/*
 * Writes trace records through one shared TraceSource to a log file, and turns tracing on or off
 * by swapping between two switches. AddFileListener attaches the file, and SetEnabled chooses the
 * switch that IsEnabled checks. The Log methods write pipe-separated lines stamped with UTC time
 * and the managed thread id, and they flush after exit and exception records.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

public class TraceLogger
{
	private static TraceSource _traceSource;
	private static SourceSwitch _enabledSwitch;
	private static SourceSwitch _disabledSwitch;

	static TraceLogger()
	{
		_traceSource = new TraceSource("SSMSToolsPackB");
		_enabledSwitch = new SourceSwitch("qp");
		_disabledSwitch = new SourceSwitch("qq");
	}

	public static void AddFileListener(string fileName, string directory)
	{
		try
		{
			// Clearing first leaves only the newest listener attached, so a fileName of "trace"
			// sends every record to trace.log in the given directory.
			_traceSource.Listeners.Clear();
			TextWriterTraceListener listener;
			listener = new TextWriterTraceListener(Path.Combine(directory, string.Format("{0}.log", fileName)), "qr");
			listener.Filter = new EventTypeFilter(SourceLevels.All);
			_enabledSwitch.Level = SourceLevels.All;
			_disabledSwitch.Level = SourceLevels.All;
			_traceSource.Listeners.Add(listener);
		}
		catch (DirectoryNotFoundException ex)
		{
			// When the directory is missing, both switches are turned off and the error is shown
			// in a dialog instead of being thrown.
			_disabledSwitch.Level = SourceLevels.Off;
			_enabledSwitch.Level = SourceLevels.Off;
			using (ErrorReportForm errorForm = new ErrorReportForm(ex))
				errorForm.ShowDialog();
		}
	}

	public static void SetEnabled(bool enabled)
	{
		if (enabled)
			_traceSource.Switch = _enabledSwitch;
		else
			_traceSource.Switch = _disabledSwitch;
	}

	public static bool IsEnabled
	{
		get
		{
			// This is a reference comparison, so it reads false until SetEnabled(true) has run,
			// because the source starts out with its own switch.
			return _traceSource.Switch == _enabledSwitch;
		}
	}

	public static void LogInfo(string methodName, string arguments)
	{
		_traceSource.TraceEvent(TraceEventType.Verbose, Thread.CurrentThread.ManagedThreadId, string.Format("{0}|Enter|{1}|Arguments|{2}", DateTime.UtcNow.ToString("0:yyyy-MM-dd hh:mm:ss:fff"), methodName, arguments));
	}

	public static void LogWarning(string methodName, string arguments)
	{
		_traceSource.TraceEvent(TraceEventType.Information, Thread.CurrentThread.ManagedThreadId, string.Format("{0}|Exit|{1}|Return|{2}", DateTime.UtcNow.ToString("0:yyyy-MM-dd hh:mm:ss:fff"), methodName, arguments));
		Flush();
	}

	public static void LogException(string methodName, string input, Exception exception)
	{
		_traceSource.TraceEvent(TraceEventType.Error, Thread.CurrentThread.ManagedThreadId, string.Format("{0}|Exception|{1}|Input|{2}|Exception|{3}", DateTime.UtcNow.ToString("yyyy-MM-dd hh:mm:ss:fff"), methodName, input, DevToolkit.DocumentLookup(exception)));
		Flush();
	}

	public static void Flush()
	{
		try
		{
			// Any failure during the flush is swallowed, so logging never raises into the caller.
			_traceSource.Flush();
		}
		catch
		{
		}
	}
}
