/*
 * Keeps a list of distinct names, a counter and a label set at construction, and an enabled flag,
 * and can join the names into one string. Every member runs its body between OnEntry and OnExit
 * calls on its own PostSharp aspect from AspectBindingsFive, passing its arguments in a
 * MethodExecutionArgs. An exception goes to OnException, whose FlowBehavior decides whether it is
 * swallowed, replaced or rethrown. AddName is the only path that changes the list or the flag, and
 * the counter and label setters are called only from the constructor.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class NameBuffer
{
	/// <summary>
	/// AddName keeps this free of duplicates, and JoinNames uses its insertion order.
	/// </summary>
	private List<string> names;

	private int counter;

	private string label;

	/// <summary>
	/// Starts false and, once AddName sets it true, never goes back, because SetEnabled is only
	/// called while it is false.
	/// </summary>
	private bool enabled;

	/// <summary>
	/// Calls into AspectBindingsFive when NameBuffer is first used, so that class is initialized
	/// before any aspect call below.
	/// </summary>
	static NameBuffer()
	{
		AspectBindingsFive.NoOperation();
	}

	/// <summary>
	/// The list is created before the setters run, and the label is stored before the counter. If
	/// OnException asks to continue or return, the constructor ends normally with only the fields
	/// assigned before the failure.
	/// </summary>
	public NameBuffer(int counterValue, string labelValue)
	{
		Arguments<int, string> arguments = new Arguments<int, string>();
		arguments.Arg0 = counterValue;
		arguments.Arg1 = labelValue;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		AspectBindingsFive.FiveConstructorAspect.OnEntry(args);
		try
		{
			names = new List<string>();
			SetLabel(labelValue);
			SetCounter(counterValue);
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveConstructorAspect.OnException(args);
			// Continue and Return both clear the exception and return. ThrowException throws
			// args.Exception, which the handler may have replaced. Any other value rethrows the
			// original exception with its stack trace.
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
			// Runs on every way out of the body, including after a swallowed exception or a
			// rethrow.
			AspectBindingsFive.FiveConstructorAspect.OnExit(args);
		}
	}

	public int GetCounter()
	{
		int result = 0;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		AspectBindingsFive.FiveMethod1Aspect.OnEntry(args);
		try
		{
			result = counter;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveMethod1Aspect.OnException(args);
			switch (args.FlowBehavior)
			{
			// Continue keeps the default result of 0. Return uses the handler's ReturnValue, and
			// the unboxing cast throws if that is not a boxed int.
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (int)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			AspectBindingsFive.FiveMethod1Aspect.OnExit(args);
		}
		return result;
	}

	private void SetCounter(int value)
	{
		Arguments<int> arguments = new Arguments<int>();
		arguments.Arg0 = value;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		AspectBindingsFive.FiveMethod2Aspect.OnEntry(args);
		try
		{
			counter = value;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveMethod2Aspect.OnException(args);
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
			AspectBindingsFive.FiveMethod2Aspect.OnExit(args);
		}
	}

	public string GetLabel()
	{
		string result = null;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		AspectBindingsFive.FiveMethod3Aspect.OnEntry(args);
		try
		{
			result = label;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveMethod3Aspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				// Return hands back the handler's ReturnValue as a string, while Continue leaves
				// null.
				result = (string)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			AspectBindingsFive.FiveMethod3Aspect.OnExit(args);
		}
		return result;
	}

	private void SetLabel(string value)
	{
		Arguments<string> arguments = new Arguments<string>();
		arguments.Arg0 = value;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		AspectBindingsFive.FiveMethod4Aspect.OnEntry(args);
		try
		{
			label = value;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveMethod4Aspect.OnException(args);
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
			AspectBindingsFive.FiveMethod4Aspect.OnExit(args);
		}
	}

	public bool IsEnabled()
	{
		bool result = false;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		AspectBindingsFive.FiveMethod5Aspect.OnEntry(args);
		try
		{
			result = enabled;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveMethod5Aspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				// Continue leaves false here, so a swallowed failure makes AddName treat the
				// buffer as not enabled and call SetEnabled again.
				result = (bool)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			AspectBindingsFive.FiveMethod5Aspect.OnExit(args);
		}
		return result;
	}

	/// <summary>
	/// AddName is the only caller, and it calls this only while the flag is false.
	/// </summary>
	private void SetEnabled(bool value)
	{
		Arguments<bool> arguments = new Arguments<bool>();
		arguments.Arg0 = value;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		AspectBindingsFive.FiveMethod6Aspect.OnEntry(args);
		try
		{
			enabled = value;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveMethod6Aspect.OnException(args);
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
			AspectBindingsFive.FiveMethod6Aspect.OnExit(args);
		}
	}

	public string JoinNames()
	{
		string result = null;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		AspectBindingsFive.FiveMethod7Aspect.OnEntry(args);
		try
		{
			// Joins the names in insertion order, using a separator string taken from StringTable.
			// An empty list gives an empty string.
			result = string.Join(StringTable.fi(52196), (IEnumerable<string>)names);
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveMethod7Aspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (string)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			AspectBindingsFive.FiveMethod7Aspect.OnExit(args);
		}
		return result;
	}

	public void AddName(string name, bool enable)
	{
		Arguments<string, bool> arguments = new Arguments<string, bool>();
		arguments.Arg0 = name;
		arguments.Arg1 = enable;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		AspectBindingsFive.FiveMethod8Aspect.OnEntry(args);
		try
		{
			// A duplicate returns at once, so it adds no entry and leaves the flag alone. The
			// finally block still calls OnExit.
			if (names.Contains(name))
			{
				return;
			}
			names.Add(name);
			// The flag only moves from false to true. An add with enable false leaves it as it is,
			// and once it is true, later adds skip SetEnabled. For example, adding "a" with false,
			// then "b" with true, then "c" with false leaves the flag true.
			if (!IsEnabled())
			{
				SetEnabled(enable);
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			AspectBindingsFive.FiveMethod8Aspect.OnException(args);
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
			AspectBindingsFive.FiveMethod8Aspect.OnExit(args);
		}
	}
}
