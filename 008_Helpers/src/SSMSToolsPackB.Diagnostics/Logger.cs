/*
 * Routes all logging through one static TraceSource whose current switch decides what reaches the
 * listeners. AddFileListener installs a single file listener and sets the verbose switch to All
 * and the normal switch to Warning, and SetVerbose then picks which of the two switches the source
 * uses. Each Log method traces a UTC timestamp, the source and the message, using the managed
 * thread id as the event id.
 */
using SSMSToolsPackB.Diagnostics;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

public class Logger
{
	private static TraceSource traceSource;
	private static SourceSwitch verboseSwitch;
	private static SourceSwitch normalSwitch;

	static Logger()
	{
		traceSource = new TraceSource(StringTable.fe(3379));
		verboseSwitch = new SourceSwitch(StringTable.fe(3265));
		normalSwitch = new SourceSwitch(StringTable.fe(3288));
	}

	public static void AddFileListener(string name, string folder)
	{
		try
		{
			// Clearing first means a repeated call replaces the file listener instead of adding
			// another one.
			traceSource.Listeners.Clear();
			TextWriterTraceListener listener = new TextWriterTraceListener(Path.Combine(folder, string.Format(StringTable.fe(3551), name)), StringTable.fe(3569));
			listener.Filter = new EventTypeFilter(SourceLevels.All);
			traceSource.Listeners.Add(listener);
			verboseSwitch.Level = SourceLevels.All;
			normalSwitch.Level = SourceLevels.Warning;
		}
		catch (DirectoryNotFoundException ex)
		{
			// With both switches off, nothing is traced, whichever switch SetVerbose selects.
			normalSwitch.Level = SourceLevels.Off;
			verboseSwitch.Level = SourceLevels.Off;
			using (ErrorReportForm form = new ErrorReportForm(ex))
			{
				form.ShowDialog();
			}
		}
	}

	public static void SetVerbose(bool verbose)
	{
		if (verbose)
		{
			traceSource.Switch = verboseSwitch;
		}
		else
		{
			traceSource.Switch = normalSwitch;
		}
	}

	public static bool IsVerbose => traceSource.Switch == verboseSwitch;

	public static void LogDebug(string source, string message)
	{
		// A Start event passes only the verbose switch, because the Warning level excludes
		// activity events; unlike the other Log methods, this one does not flush.
		traceSource.TraceEvent(TraceEventType.Start, Thread.CurrentThread.ManagedThreadId, string.Format(StringTable.fe(3458), DateTime.UtcNow.ToString(StringTable.fe(3475)), source, message));
	}

	public static void LogWarning(string source, string message)
	{
		traceSource.TraceEvent(TraceEventType.Stop, Thread.CurrentThread.ManagedThreadId, string.Format(StringTable.fe(3519), DateTime.UtcNow.ToString(StringTable.fe(3404)), source, message));
		Flush();
	}

	public static void LogError(string source, string message, Exception exception)
	{
		TraceSource source2 = traceSource;
		source2.TraceEvent(TraceEventType.Error, Thread.CurrentThread.ManagedThreadId, string.Format(StringTable.fe(3432), DateTime.UtcNow.ToString(StringTable.fe(3453)), source, message, AppHelpers.DescribeException(exception)));
		Flush();
	}

	public static void LogTrace(string source, string message)
	{
		traceSource.TraceEvent(TraceEventType.Information, Thread.CurrentThread.ManagedThreadId, string.Format(StringTable.fe(3353), DateTime.UtcNow.ToString(StringTable.fe(3351)), source, message));
		Flush();
	}

	public static void Flush()
	{
		try
		{
			// Exceptions thrown while flushing are swallowed, so a failing listener never breaks
			// the caller.
			traceSource.Flush();
		}
		catch
		{
		}
	}
}
