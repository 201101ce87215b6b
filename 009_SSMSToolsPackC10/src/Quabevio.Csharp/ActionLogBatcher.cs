/*
 * Buffers log entries in a queue and writes them to SQL Server in batches, either on a timer tick
 * or on demand. Enqueue adds entries under a lock and re-arms the timer. The timer handler and
 * Refresh both call Flush, which opens one connection and inserts each queued entry through
 * WriteEntry. Every method is wrapped in entry, exception and exit hooks, and the exception hook
 * decides whether a failure is swallowed or rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Timers;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed class ActionLogBatcher
{
	private System.Timers.Timer timer;

	private Queue<ActionLogEntry> queue;

	/// <summary>
	/// Guards the queue, which is used both by callers of Enqueue and by Flush running on the
	/// timer's thread-pool thread.
	/// </summary>
	private object syncRoot;

	/// <summary>
	/// Runs once before any instance exists, so the hooks used by every method below are ready.
	/// </summary>
	static ActionLogBatcher()
	{
		EventAspectHooks.Initialize();
	}

	public ActionLogBatcher()
	{
		syncRoot = new object();
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		EventAspectHooks.ConstructorAspect.OnEntry(args);
		try
		{
			queue = new Queue<ActionLogEntry>(ResourceTables.IntAt(57));
			timer = new Timer();
			timer.AutoReset = (ResourceTables.IntAt(1) != 0);
			// The interval in milliseconds is the configured save interval multiplied by a table
			// factor. The timer only starts when saving is enabled.
			timer.Interval = (double)(ActionLoggerSettings.Instance().DbSaveInterval * ResourceTables.IntAt(200));
			timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
			if (ActionLoggerSettings.Instance().DbSaveEnabled)
			{
				timer.Start();
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			EventAspectHooks.ConstructorAspect.OnException(args);
			// The exception hook chooses the outcome. Continue or Return swallow the error.
			// ThrowException throws whatever exception the hook left in args. Any other value
			// rethrows the original exception with its stack intact.
			switch (args.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					args.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw args.Exception;
				default:
					throw;
			}
		}
		finally
		{
			EventAspectHooks.ConstructorAspect.OnExit(args);
		}
	}

	public void Enqueue(ActionLogEntry entry)
	{
		Arguments<ActionLogEntry> arguments = new Arguments<ActionLogEntry>();
		arguments.Arg0 = entry;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		EventAspectHooks.ContextMethodAspect.OnEntry(args);
		try
		{
			// With saving disabled the entry is not queued. The timer is set from a table value,
			// and Flush runs on whatever is already queued.
			if (!ActionLoggerSettings.Instance().DbSaveEnabled)
			{
				timer.Enabled = (ResourceTables.IntAt(0) != 0);
				Flush();
			}
			else
			{
				lock (syncRoot)
				{
					queue.Enqueue(entry);
				}
				// Re-reading the setting here lets a changed save interval take effect on the next
				// enqueue without recreating the batcher.
				if (timer.Interval != (double)(ActionLoggerSettings.Instance().DbSaveInterval * ResourceTables.IntAt(200)))
				{
					timer.Interval = (double)(ActionLoggerSettings.Instance().DbSaveInterval * ResourceTables.IntAt(200));
				}
				timer.Enabled = (ResourceTables.IntAt(1) != 0);
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			EventAspectHooks.ContextMethodAspect.OnException(args);
			switch (args.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					args.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw args.Exception;
				default:
					throw;
			}
		}
		finally
		{
			EventAspectHooks.ContextMethodAspect.OnExit(args);
		}
	}

	/// <summary>
	/// Sets timer.Enabled from a table value, then flushes at once if saving is enabled.
	/// </summary>
	public void Refresh()
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		EventAspectHooks.NoArgMethodAspect.OnEntry(args);
		try
		{
			timer.Enabled = (ResourceTables.IntAt(0) != 0);
			if (ActionLoggerSettings.Instance().DbSaveEnabled)
			{
				Flush();
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			EventAspectHooks.NoArgMethodAspect.OnException(args);
			switch (args.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					args.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw args.Exception;
				default:
					throw;
			}
		}
		finally
		{
			EventAspectHooks.NoArgMethodAspect.OnExit(args);
		}
	}

	/// <summary>
	/// System.Timers.Timer raises this on a thread-pool thread, so it may overlap with Enqueue.
	/// </summary>
	private void OnTimerElapsed(object sender, ElapsedEventArgs e)
	{
		Arguments<object, ElapsedEventArgs> arguments = new Arguments<object, ElapsedEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		EventAspectHooks.ElapsedHandlerAspect.OnEntry(args);
		try
		{
			if (ActionLoggerSettings.Instance().DbSaveEnabled)
			{
				Flush();
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			EventAspectHooks.ElapsedHandlerAspect.OnException(args);
			switch (args.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					args.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw args.Exception;
				default:
					throw;
			}
		}
		finally
		{
			EventAspectHooks.ElapsedHandlerAspect.OnExit(args);
		}
	}

	private void Flush()
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		EventAspectHooks.PrivateMethodAspect.OnEntry(args);
		try
		{
			// The count is checked before opening a connection, so an empty queue costs no
			// database round trip.
			if (queue.Count != 0)
			{
				// An empty connection string leaves nowhere to write, so the queued entries are
				// dropped.
				if (ActionLoggerSettings.Instance().DbSaveConnString != "")
				{
					SqlConnection sqlConnection = new SqlConnection(ActionLoggerSettings.Instance().DbSaveConnString);
					try
					{
						sqlConnection.Open();
						// The lock is held for the whole batch, so Enqueue blocks until all writes
						// finish.
						lock (syncRoot)
						{
							while (queue.Count > ResourceTables.IntAt(0))
							{
								// Because the entry is peeked before the write and dequeued after
								// it, an entry whose insert throws stays at the head of the queue
								// and is tried again on the next flush.
								ActionLogEntry entry = queue.Peek();
								WriteEntry(entry, sqlConnection);
								queue.Dequeue();
							}
						}
					}
					finally
					{
						if (sqlConnection != null)
						{
							((IDisposable)sqlConnection).Dispose();
						}
					}
				}
				else
				{
					lock (syncRoot)
					{
						queue.Clear();
					}
				}
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			EventAspectHooks.PrivateMethodAspect.OnException(args);
			switch (args.FlowBehavior)
			{
				case FlowBehavior.Continue:
				case FlowBehavior.Return:
					args.Exception = null;
					return;
				case FlowBehavior.ThrowException:
					throw args.Exception;
				default:
					throw;
			}
		}
		finally
		{
			EventAspectHooks.PrivateMethodAspect.OnExit(args);
		}
	}

	private void WriteEntry(ActionLogEntry entry, SqlConnection connection)
	{
		// The insert script comes from settings and can refer to the five parameters @ab, @s, @sb,
		// @ss and @c that are bound below.
		string text = ActionLoggerSettings.Instance().DbSaveInsertScript;
		if (connection.State == ConnectionState.Closed)
		{
			connection.Open();
		}
		SqlCommand sqlCommand = new SqlCommand(text, connection);
		try
		{
			// Concatenating with "" turns the value into a string and gives an empty string for
			// null.
			sqlCommand.Parameters.AddWithValue("@ab", "" + entry.d);
			sqlCommand.Parameters.AddWithValue("@s", entry.b);
			// The timestamp is sent as text with millisecond precision, for example 14:05:09.123
			// for the time part.
			sqlCommand.Parameters.AddWithValue("@sb", entry.a.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			sqlCommand.Parameters.AddWithValue("@ss", entry.c);
			sqlCommand.Parameters.AddWithValue("@c", "" + entry.e);
			sqlCommand.ExecuteNonQuery();
		}
		finally
		{
			if (sqlCommand != null)
			{
				((IDisposable)sqlCommand).Dispose();
			}
		}
	}
}
