/*
 * Holds three values given at construction (a shortcut string, a snippet text and a flag) and
 * hands each back through its own getter. The constructor and each getter run their body between
 * calls to an aspect on LookupAspects. OnEntry runs first, OnException runs if the body throws,
 * and OnExit runs in a finally block whether the body returns or throws. The FlowBehavior the
 * aspect sets in OnException decides whether an exception is rethrown, replaced or swallowed.
 */
using System;

internal sealed class QueryOptions
{
	private string _sqlSnippetShortCut;

	private string _sqlSnippetText;

	private bool _sqlSnippetIgnoreCase;

	public QueryOptions(string sqlSnippetShortCut,  string sqlSnippetText,  bool sqlSnippetIgnoreCase)
	{
		// Packs the three constructor arguments so the aspect can see them. The getters pass
		// Arguments.Empty instead.
		PostSharp.Aspects.Internals.Arguments<string, string, bool> arguments = new PostSharp.Aspects.Internals.Arguments<string, string, bool>();
		arguments.Arg0 = sqlSnippetShortCut;
		arguments.Arg1 = sqlSnippetText;
		arguments.Arg2 = sqlSnippetIgnoreCase;
		// The instance slot is null, so the aspect is given no reference to the object being
		// built.
		PostSharp.Aspects.MethodExecutionArgs methodExecutionArg = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
		LookupAspects.CtorAspect.OnEntry(methodExecutionArg);
		try
		{
			this._sqlSnippetShortCut = sqlSnippetShortCut;
			this._sqlSnippetText = sqlSnippetText;
			this._sqlSnippetIgnoreCase = sqlSnippetIgnoreCase;
		}
		catch (Exception exception)
		{
			methodExecutionArg.Exception = exception;
			LookupAspects.CtorAspect.OnException(methodExecutionArg);
			// Default and RethrowException rethrow the original exception with its stack. Continue
			// and Return both clear the exception and leave the constructor early, which can leave
			// later fields at their default values. ThrowException throws whatever exception
			// object the aspect left in the args.
			switch (methodExecutionArg.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Default:
				case PostSharp.Aspects.FlowBehavior.RethrowException:
				{
					throw;
				}
				case PostSharp.Aspects.FlowBehavior.Continue:
				{
					methodExecutionArg.Exception = null;
					return;
				}
				case PostSharp.Aspects.FlowBehavior.Return:
				{
					methodExecutionArg.Exception = null;
					return;
				}
				case PostSharp.Aspects.FlowBehavior.ThrowException:
				{
					throw methodExecutionArg.Exception;
				}
			}
		}
		finally
		{
			// Runs after a normal return, after a swallowed exception and before a rethrow
			// propagates.
			LookupAspects.CtorAspect.OnExit(methodExecutionArg);
		}
	}

	/// <summary>
	/// Returns the shortcut string that was passed to the constructor.
	/// </summary>
	public string GetPrimaryText()
	{
		string str = null;
		PostSharp.Aspects.MethodExecutionArgs methodExecutionArg;
		PostSharp.Aspects.Arguments arguments = PostSharp.Aspects.Arguments.Empty;
		methodExecutionArg = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
		LookupAspects.LookupOneAspect.OnEntry(methodExecutionArg);
		try
		{
			str = this._sqlSnippetShortCut;
		}
		catch (Exception exception)
		{
			methodExecutionArg.Exception = exception;
			LookupAspects.LookupOneAspect.OnException(methodExecutionArg);
			// Continue returns str as it stands, which is null if the field read did not finish.
			// Return replaces the result with the aspect's ReturnValue, so a null ReturnValue
			// gives a null result.
			switch (methodExecutionArg.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Default:
				case PostSharp.Aspects.FlowBehavior.RethrowException:
				{
					throw;
				}
				case PostSharp.Aspects.FlowBehavior.Continue:
				{
					methodExecutionArg.Exception = null;
					break;
				}
				case PostSharp.Aspects.FlowBehavior.Return:
				{
					methodExecutionArg.Exception = null;
					str = (string)methodExecutionArg.ReturnValue;
					break;
				}
				case PostSharp.Aspects.FlowBehavior.ThrowException:
				{
					throw methodExecutionArg.Exception;
				}
			}
		}
		finally
		{
			LookupAspects.LookupOneAspect.OnExit(methodExecutionArg);
		}
		return str;
	}

	/// <summary>
	/// Returns the snippet text passed to the constructor. It handles errors the same way as
	/// GetPrimaryText, but through LookupTwoAspect.
	/// </summary>
	public string GetSecondaryText()
	{
		string str = null;
		PostSharp.Aspects.MethodExecutionArgs methodExecutionArg;
		PostSharp.Aspects.Arguments arguments = PostSharp.Aspects.Arguments.Empty;
		methodExecutionArg = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
		LookupAspects.LookupTwoAspect.OnEntry(methodExecutionArg);
		try
		{
			str = this._sqlSnippetText;
		}
		catch (Exception exception)
		{
			methodExecutionArg.Exception = exception;
			LookupAspects.LookupTwoAspect.OnException(methodExecutionArg);
			switch (methodExecutionArg.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Default:
				case PostSharp.Aspects.FlowBehavior.RethrowException:
				{
					throw;
				}
				case PostSharp.Aspects.FlowBehavior.Continue:
				{
					methodExecutionArg.Exception = null;
					break;
				}
				case PostSharp.Aspects.FlowBehavior.Return:
				{
					methodExecutionArg.Exception = null;
					str = (string)methodExecutionArg.ReturnValue;
					break;
				}
				case PostSharp.Aspects.FlowBehavior.ThrowException:
				{
					throw methodExecutionArg.Exception;
				}
			}
		}
		finally
		{
			LookupAspects.LookupTwoAspect.OnExit(methodExecutionArg);
		}
		return str;
	}

	/// <summary>
	/// Returns the flag passed in as sqlSnippetIgnoreCase.
	/// </summary>
	public bool IsActive()
	{
		bool flag = false;
		PostSharp.Aspects.MethodExecutionArgs methodExecutionArg;
		PostSharp.Aspects.Arguments arguments = PostSharp.Aspects.Arguments.Empty;
		methodExecutionArg = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
		LookupAspects.LookupThreeAspect.OnEntry(methodExecutionArg);
		try
		{
			flag = this._sqlSnippetIgnoreCase;
		}
		catch (Exception exception)
		{
			methodExecutionArg.Exception = exception;
			LookupAspects.LookupThreeAspect.OnException(methodExecutionArg);
			switch (methodExecutionArg.FlowBehavior)
			{
				case PostSharp.Aspects.FlowBehavior.Default:
				case PostSharp.Aspects.FlowBehavior.RethrowException:
				{
					throw;
				}
				case PostSharp.Aspects.FlowBehavior.Continue:
				{
					methodExecutionArg.Exception = null;
					break;
				}
				case PostSharp.Aspects.FlowBehavior.Return:
				{
					methodExecutionArg.Exception = null;
					// Unboxing needs the aspect to have set ReturnValue to a bool. A null or
					// non-bool value throws at this cast.
					flag = (bool)methodExecutionArg.ReturnValue;
					break;
				}
				case PostSharp.Aspects.FlowBehavior.ThrowException:
				{
					throw methodExecutionArg.Exception;
				}
			}
		}
		finally
		{
			LookupAspects.LookupThreeAspect.OnExit(methodExecutionArg);
		}
		return flag;
	}

	/// <summary>
	/// Runs once, before the first instance is built or any static member is used, so Warmup is
	/// called before any aspect call in this type.
	/// </summary>
	static QueryOptions()
	{
		LookupAspects.Warmup();
	}
}
