/// <summary>
/// Holds one SelmeTroPageThumbnail, a double weight and a string label, each reached only through
/// its Get/Set method pair. Every accessor and the constructor wrap a single field read or write in
/// the same sequence: OnEntry first, then OnException and a FlowBehavior switch if the body throws,
/// and OnExit in finally on every path. The static constructor calls MethodBindingSet36.Initialize
/// before any of these run. The three fields are independent of each other, and no setter checks
/// its input, so null payloads, null labels and NaN weights are stored as given.
/// </summary>
internal sealed class CacheEntry
{
	/// <summary>
	/// Null until SetPayload is called; GetPayload hands back this same reference.
	/// </summary>
	private SelmeTroPageThumbnail payload;

	/// <summary>
	/// Holds 0.0 until SetWeight is called.
	/// </summary>
	private double weight;

	/// <summary>
	/// Null until SetLabel is called.
	/// </summary>
	private string label;

	internal SelmeTroPageThumbnail GetPayload()
	{
		SelmeTroPageThumbnail result = null;
		PostSharp.Aspects.MethodExecutionArgs method;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
		MethodBindingSet36.b.OnEntry(method);
		try
		{
			result = payload;
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet36.b.OnException(method);
			switch (method.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Continue:
				// With Continue or Return, result keeps its initial null and that null is returned
				// to the caller.
				case PostSharp.Aspects.FlowBehavior.Return:
					method.Exception = null;
					break;
				case PostSharp.Aspects.FlowBehavior.ThrowException:
					throw method.Exception;
				default:
					throw;
			}
		}
		finally
		{
			MethodBindingSet36.b.OnExit(method);
		}
		return result;
	}

	internal void SetPayload(SelmeTroPageThumbnail a)
	{
		PostSharp.Aspects.MethodExecutionArgs method;
		PostSharp.Aspects.Internals.Arguments<SelmeTroPageThumbnail> arguments;
		arguments = new PostSharp.Aspects.Internals.Arguments<SelmeTroPageThumbnail>();
		arguments.Arg0 = a;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, (PostSharp.Aspects.Arguments)arguments);
		MethodBindingSet36.d.OnEntry(method);
		try
		{
			// Replaces any earlier payload; passing null clears it.
			payload = a;
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet36.d.OnException(method);
			switch (method.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Continue:
				case PostSharp.Aspects.FlowBehavior.Return:
					method.Exception = null;
					return;
				case PostSharp.Aspects.FlowBehavior.ThrowException:
					// Rethrows method.Exception, which the handler may have replaced; the default
					// arm rethrows the original exception with its stack trace.
					throw method.Exception;
				default:
					throw;
			}
		}
		finally
		{
			// Runs after a normal return, after a handled exception and before any rethrow leaves
			// the method.
			MethodBindingSet36.d.OnExit(method);
		}
	}

	internal double GetWeight()
	{
		// This 0.0 is what the caller gets if the body throws and the handler chooses Continue or
		// Return.
		double result = 0.0;
		PostSharp.Aspects.MethodExecutionArgs method;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
		MethodBindingSet36.f.OnEntry(method);
		try
		{
			result = weight;
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet36.f.OnException(method);
			switch (method.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Continue:
				case PostSharp.Aspects.FlowBehavior.Return:
					method.Exception = null;
					break;
				case PostSharp.Aspects.FlowBehavior.ThrowException:
					throw method.Exception;
				default:
					throw;
			}
		}
		finally
		{
			MethodBindingSet36.f.OnExit(method);
		}
		return result;
	}

	internal void SetWeight(double a)
	{
		PostSharp.Aspects.MethodExecutionArgs method;
		PostSharp.Aspects.Internals.Arguments<double> arguments;
		arguments = new PostSharp.Aspects.Internals.Arguments<double>();
		arguments.Arg0 = a;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, (PostSharp.Aspects.Arguments)arguments);
		MethodBindingSet36.h.OnEntry(method);
		try
		{
			// Stores a unchanged, including negative, infinite or NaN values.
			weight = a;
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet36.h.OnException(method);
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
			MethodBindingSet36.h.OnExit(method);
		}
	}

	internal string GetLabel()
	{
		// Returns null when SetLabel was never called or was last given null.
		string result = null;
		PostSharp.Aspects.MethodExecutionArgs method;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
		MethodBindingSet36.j.OnEntry(method);
		try
		{
			result = label;
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet36.j.OnException(method);
			switch (method.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Continue:
				case PostSharp.Aspects.FlowBehavior.Return:
					method.Exception = null;
					break;
				case PostSharp.Aspects.FlowBehavior.ThrowException:
					throw method.Exception;
				default:
					throw;
			}
		}
		finally
		{
			MethodBindingSet36.j.OnExit(method);
		}
		return result;
	}

	internal void SetLabel(string a)
	{
		PostSharp.Aspects.MethodExecutionArgs method;
		PostSharp.Aspects.Internals.Arguments<string> arguments;
		arguments = new PostSharp.Aspects.Internals.Arguments<string>();
		arguments.Arg0 = a;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, (PostSharp.Aspects.Arguments)arguments);
		MethodBindingSet36.l.OnEntry(method);
		try
		{
			// Keeps the reference; a later SetLabel call replaces it.
			label = a;
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet36.l.OnException(method);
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
			MethodBindingSet36.l.OnExit(method);
		}
	}

	/// <summary>
	/// The body is empty, so constructing only runs OnEntry and OnExit, and all three fields keep
	/// their defaults.
	/// </summary>
	public CacheEntry()
	{
		PostSharp.Aspects.MethodExecutionArgs method;
		PostSharp.Aspects.Arguments arguments = PostSharp.Aspects.Arguments.Empty;
		method = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
		MethodBindingSet36.n.OnEntry(method);
		try
		{
		}
		catch (System.Exception ex)
		{
			method.Exception = ex;
			MethodBindingSet36.n.OnException(method);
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
			MethodBindingSet36.n.OnExit(method);
		}
	}

	/// <summary>
	/// Runs once, before the first instance is created, so MethodBindingSet36.Initialize has
	/// completed before any accessor or the constructor calls OnEntry.
	/// </summary>
	[PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute]
	static CacheEntry()
	{
		MethodBindingSet36.Initialize();
	}
}
