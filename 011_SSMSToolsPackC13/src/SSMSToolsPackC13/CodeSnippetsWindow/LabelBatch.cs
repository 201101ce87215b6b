/*
 * Holds a label made of an integer priority, a title, a list of distinct tags and an enabled flag,
 * and joins the tags into one string on request. Priority and title are set once in the
 * constructor through private setters, and the flag starts false and changes only through AddTag.
 * Every method wraps its body in the same PostSharp boundary pattern: it packs its arguments into
 * MethodExecutionArgs, calls OnEntry, runs the body, passes any exception to OnException, and
 * calls OnExit on every path. The FlowBehavior the handler sets decides whether the exception is
 * rethrown, replaced or swallowed.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class LabelBatch
{
	/// <summary>
	/// Tags in insertion order; AddTag keeps them free of duplicates, so JoinTags never repeats
	/// one.
	/// </summary>
	private List<string> ExtensionBodiesList;

	/// <summary>
	/// Priority value, written only by SetPriority, which only the constructor calls.
	/// </summary>
	private int FolderHighlightedId;

	/// <summary>
	/// Title text, written only by SetTitle from the constructor; it may be null if null is passed
	/// in.
	/// </summary>
	private string FolderHighlightedName;

	/// <summary>
	/// Enabled flag, false until AddTag passes true; SetEnabled is its only writer.
	/// </summary>
	private bool SearchBoxTarget;

	/// <summary>
	/// Builds the tag list, then stores priority and title in that order.
	/// </summary>
	public LabelBatch(int priority, string title)
	{
		MethodExecutionArgs MethodExecutionArgs;
		// Arguments are packed before OnEntry so the entry handler sees the values passed in.
		Arguments<int, string> arguments = new Arguments<int, string>();
		arguments.Arg0 = priority;
		arguments.Arg1 = title;
		MethodExecutionArgs = new MethodExecutionArgs(null, arguments);
		DeltaTraceBindings.DeltaTrace1.OnEntry(MethodExecutionArgs);
		try
		{
			// Created first so that AddTag and JoinTags find a list even if a later setter fails
			// and the handler swallows the exception.
			ExtensionBodiesList = new List<string>();
			this.SetPriority(priority);
			this.SetTitle(title);
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace1.OnException(MethodExecutionArgs);
			// Return leaves the constructor early, so any field not yet set keeps its default,
			// such as a null title if SetTitle threw. Continue also clears the exception but falls
			// through to the finally block.
			switch (MethodExecutionArgs.FlowBehavior)
			{
			// Any behavior not listed rethrows the original exception with its stack trace intact.
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				// Throws whatever exception the handler left in the args, which may be a different
				// one from the original.
				throw MethodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			// Runs on every path, including the early return and each rethrow, so entry and exit
			// calls stay paired.
			DeltaTraceBindings.DeltaTrace1.OnExit(MethodExecutionArgs);
		}
	}

	public int GetPriority()
	{
		int result = default(int);
		MethodExecutionArgs MethodExecutionArgs;
		Arguments Arguments = Arguments.Empty;
		MethodExecutionArgs = new MethodExecutionArgs(null, Arguments);
		DeltaTraceBindings.DeltaTrace2.OnEntry(MethodExecutionArgs);
		try
		{
			result = this.FolderHighlightedId;
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace2.OnException(MethodExecutionArgs);
			switch (MethodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				// On Return the getter hands back the handler's ReturnValue; unboxing throws if
				// that value is null or not an int. Continue keeps the default 0.
				result = (int)MethodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw MethodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			DeltaTraceBindings.DeltaTrace2.OnExit(MethodExecutionArgs);
		}
		return result;
	}

	private void SetPriority(int value)
	{
		MethodExecutionArgs MethodExecutionArgs;
		Arguments<int> arguments = new Arguments<int>();
		arguments.Arg0 = value;
		MethodExecutionArgs = new MethodExecutionArgs(null, arguments);
		DeltaTraceBindings.DeltaTrace3.OnEntry(MethodExecutionArgs);
		try
		{
			// Any int is accepted, including zero and negatives; there is no range check.
			this.FolderHighlightedId = value;
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace3.OnException(MethodExecutionArgs);
			switch (MethodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw MethodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			DeltaTraceBindings.DeltaTrace3.OnExit(MethodExecutionArgs);
		}
	}

	public string GetTitle()
	{
		string result = default(string);
		MethodExecutionArgs MethodExecutionArgs;
		Arguments Arguments = Arguments.Empty;
		MethodExecutionArgs = new MethodExecutionArgs(null, Arguments);
		DeltaTraceBindings.DeltaTrace4.OnEntry(MethodExecutionArgs);
		try
		{
			result = this.FolderHighlightedName;
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace4.OnException(MethodExecutionArgs);
			switch (MethodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				// A null ReturnValue casts cleanly here, so the title can come back null.
				result = (string)MethodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw MethodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			DeltaTraceBindings.DeltaTrace4.OnExit(MethodExecutionArgs);
		}
		return result;
	}

	private void SetTitle(string value)
	{
		MethodExecutionArgs MethodExecutionArgs;
		Arguments<string> arguments = new Arguments<string>();
		arguments.Arg0 = value;
		MethodExecutionArgs = new MethodExecutionArgs(null, arguments);
		DeltaTraceBindings.DeltaTrace5.OnEntry(MethodExecutionArgs);
		try
		{
			this.FolderHighlightedName = value;
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace5.OnException(MethodExecutionArgs);
			switch (MethodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw MethodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			DeltaTraceBindings.DeltaTrace5.OnExit(MethodExecutionArgs);
		}
	}

	public bool IsEnabled()
	{
		bool result = default(bool);
		MethodExecutionArgs MethodExecutionArgs;
		Arguments Arguments = Arguments.Empty;
		MethodExecutionArgs = new MethodExecutionArgs(null, Arguments);
		DeltaTraceBindings.DeltaTrace6.OnEntry(MethodExecutionArgs);
		try
		{
			result = this.SearchBoxTarget;
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace6.OnException(MethodExecutionArgs);
			switch (MethodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				// As with the priority, unboxing a null or non-bool ReturnValue throws.
				result = (bool)MethodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw MethodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			DeltaTraceBindings.DeltaTrace6.OnExit(MethodExecutionArgs);
		}
		return result;
	}

	/// <summary>
	/// Private and reached only from AddTag, so the flag cannot be cleared once set.
	/// </summary>
	private void SetEnabled(bool value)
	{
		MethodExecutionArgs MethodExecutionArgs;
		Arguments<bool> arguments = new Arguments<bool>();
		arguments.Arg0 = value;
		MethodExecutionArgs = new MethodExecutionArgs(null, arguments);
		DeltaTraceBindings.DeltaTrace7.OnEntry(MethodExecutionArgs);
		try
		{
			this.SearchBoxTarget = value;
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace7.OnException(MethodExecutionArgs);
			switch (MethodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw MethodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			DeltaTraceBindings.DeltaTrace7.OnExit(MethodExecutionArgs);
		}
	}

	public string JoinTags()
	{
		string result = default(string);
		MethodExecutionArgs MethodExecutionArgs;
		Arguments Arguments = Arguments.Empty;
		MethodExecutionArgs = new MethodExecutionArgs(null, Arguments);
		DeltaTraceBindings.DeltaTrace8.OnEntry(MethodExecutionArgs);
		try
		{
			// Joins the tags with a separator taken from the string table. An empty list gives an
			// empty string, and a null tag joins as empty text.
			result = string.Join(StringTable.Get(42718), this.ExtensionBodiesList);
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace8.OnException(MethodExecutionArgs);
			switch (MethodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				result = (string)MethodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw MethodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			DeltaTraceBindings.DeltaTrace8.OnExit(MethodExecutionArgs);
		}
		return result;
	}

	/// <summary>
	/// Adds a tag if it is new and may switch the flag on; the enabled argument is ignored for a
	/// tag already present.
	/// </summary>
	public void AddTag(string tag, bool enabled)
	{
		MethodExecutionArgs MethodExecutionArgs;
		Arguments<string, bool> arguments = new Arguments<string, bool>();
		arguments.Arg0 = tag;
		arguments.Arg1 = enabled;
		MethodExecutionArgs = new MethodExecutionArgs(null, arguments);
		DeltaTraceBindings.DeltaTrace9.OnEntry(MethodExecutionArgs);
		try
		{
			// A repeat tag returns before the flag is touched, so AddTag("a", false) then
			// AddTag("a", true) leaves the flag false.
			if (ExtensionBodiesList.Contains(tag))
			{
				return;
			}
			this.ExtensionBodiesList.Add(tag);
			// The flag latches on. AddTag("x", false) leaves it false, AddTag("y", true) sets it
			// true, and a later AddTag("z", false) skips SetEnabled, so it stays true.
			if (!this.IsEnabled())
			{
				this.SetEnabled(enabled);
			}
		}
		catch (Exception exception)
		{
			MethodExecutionArgs.Exception = exception;
			DeltaTraceBindings.DeltaTrace9.OnException(MethodExecutionArgs);
			switch (MethodExecutionArgs.FlowBehavior)
			{
			default:
				throw;
			case FlowBehavior.Return:
				MethodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw MethodExecutionArgs.Exception;
			// Unlike the constructor, Continue here also returns at once, so no step after the
			// failing one runs.
			case FlowBehavior.Continue:
				MethodExecutionArgs.Exception = null;
				return;
			}
		}
		finally
		{
			DeltaTraceBindings.DeltaTrace9.OnExit(MethodExecutionArgs);
		}
	}

	/// <summary>
	/// Runs once before the type is first used and calls DeltaTraceBindings.Noop so that class is
	/// initialized before any wrapped method needs its handlers.
	/// </summary>
	[DebuggerAspectGeneratedCode]
	static LabelBatch()
	{
		DeltaTraceBindings.Noop();
	}
}
