internal sealed partial class ValueFormatter
{
	/// <summary>
	/// Multiplies a by EmbeddedDataReader.GetDouble(8) and converts the product with
	/// Convert.ToInt32, which rounds halves to even (2.5 gives 2, 3.5 gives 4) and throws
	/// OverflowException for NaN or out-of-range products; the digits are then followed by the
	/// result of StringLookup.fh(16814).
	/// </summary>
	internal static string FormatValue(double a)
	{
		string result = null;
		int rounded;
		PostSharp.Aspects.MethodExecutionArgs method;
		PostSharp.Aspects.Internals.Arguments<double> arguments = new PostSharp.Aspects.Internals.Arguments<double>();
		arguments.Arg0 = a;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, (PostSharp.Aspects.Arguments)arguments);
		MethodBindingSet35.f.OnEntry(method);
		try
		{
			rounded = System.Convert.ToInt32(a * EmbeddedDataReader.GetDouble(8));
			result = string.Concat(rounded.ToString(), StringLookup.fh(16814));
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet35.f.OnException(method);
			// If the OnException handler picks Continue or Return, the exception is dropped and
			// result is still null, so the caller receives null instead of an error.
			switch (method.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Continue:
				case PostSharp.Aspects.FlowBehavior.Return:
					method.Exception = null;
					break;
				case PostSharp.Aspects.FlowBehavior.ThrowException:
					// Throws whatever the handler left in method.Exception, which may differ from
					// ex; the default arm rethrows ex with its original stack trace.
					throw method.Exception;
				default:
					throw;
			}
		}
		finally
		{
			MethodBindingSet35.f.OnExit(method);
		}
		return result;
	}

	/// <summary>
	/// The try body is empty, so construction only passes through OnEntry and the OnExit in
	/// finally.
	/// </summary>
	public ValueFormatter()
	{
		PostSharp.Aspects.MethodExecutionArgs method;
		PostSharp.Aspects.Arguments arguments;
		arguments = PostSharp.Aspects.Arguments.Empty;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
		MethodBindingSet35.n.OnEntry(method);
		try
		{
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet35.n.OnException(method);
			switch (method.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Continue:
				case PostSharp.Aspects.FlowBehavior.Return:
					method.Exception = null;
					return;
				case PostSharp.Aspects.FlowBehavior.ThrowException:
					throw method.Exception;
				default:
					throw;
			}
		}
		finally
		{
			MethodBindingSet35.n.OnExit(method);
		}
	}

	/// <summary>
	/// Runs once, before FormatValue or the constructor is first used, so
	/// MethodBindingSet35.Initialize has completed before any OnEntry call in this class.
	/// </summary>
	[PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute]
	static ValueFormatter()
	{
		MethodBindingSet35.Initialize();
	}
}
