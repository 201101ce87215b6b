/*
 * Holds four double values behind properties and derives one ratio from them plus the base tally's
 * Used count. Every accessor, the formatter and the constructor report entry, exit and exceptions
 * to PostSharp aspect handlers held in DpTraceBindings. Each member has the same shape: build a
 * MethodExecutionArgs, call OnEntry, run its one real statement in a try, let OnException choose a
 * FlowBehavior on failure, and call OnExit in finally. Reserved reads Secondary through its
 * property, so Secondary's entry and exit are traced inside Reserved's own. The static constructor
 * calls DpTraceBindings.Warmup before any of these members can run.
 */
using System;

/// <summary>
/// Extends Tally&lt;Double&gt;, reading Used from the base and overriding how a Double value is
/// turned into text.
/// </summary>
public class MeasuredValue : Tally<Double>
{
  /// <summary>
  /// These backing fields are read and written only through their traced properties in this class,
  /// and of the four only secondary feeds a computed value, Reserved.
  /// </summary>
  private Double secondary;
  private Double counts;
  private Double tertiary;
  private Double offset;

  /// <summary>
  /// The getter and setter use separate handlers, DpGetEAspect and DpSetEAspect, so reads and
  /// writes are traced or intercepted independently.
  /// </summary>
  public Double Secondary
  {
    get
    {
      // Starts at 0.0, so if the try fails before assigning and the handler picks Continue, the
      // getter returns 0.0 rather than the stored value.
      Double result = default(Double);
      // The instance argument is null and the arguments are empty, so a get handler sees neither
      // this object nor any input, only the exception and the flow fields it sets itself.
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
      DpTraceBindings.DpGetEAspect.OnEntry(methodExecutionArgs);
      try
      {
        result = secondary;
      }
      catch (Exception exception)
      {
        // The caught exception is put on the args before OnException so the handler can inspect it
        // and set FlowBehavior, which the switch below then acts on.
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpGetEAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            // Continue swallows the exception and falls through to return whatever result holds,
            // here still the 0.0 default.
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            // Return uses the handler's ReturnValue as the property value; it is unboxed to
            // Double, so anything but a boxed Double, null included, makes this cast throw
            // instead.
            result = (Double) methodExecutionArgs.ReturnValue;
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            // ThrowException throws whatever exception the handler left on the args, which may be
            // a different one from the exception that was caught.
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            // The bare throw rethrows the caught exception with its stack trace kept, and any
            // FlowBehavior value not listed above also ends up here.
            throw;
        }
      }
      finally
      {
        // OnExit runs on every path (success, swallowed exception or throw), so each OnEntry call
        // is matched by exactly one OnExit.
        DpTraceBindings.DpGetEAspect.OnExit(methodExecutionArgs);
      }
      return result;
    }

    set
    {
      // The incoming value is packed into Arg0 so set handlers can read what is being assigned.
      PostSharp.Aspects.Internals.Arguments<Double> arguments = new PostSharp.Aspects.Internals.Arguments<Double>();
      arguments.Arg0 = value;
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
      DpTraceBindings.DpSetEAspect.OnEntry(methodExecutionArgs);
      try
      {
        this.secondary = value;
      }
      catch (Exception exception)
      {
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpSetEAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            // In a setter Return and Continue act the same: the exception is dropped and the field
            // keeps whatever it held if the assignment did not complete.
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            throw;
        }
      }
      finally
      {
        DpTraceBindings.DpSetEAspect.OnExit(methodExecutionArgs);
      }
    }
  }

  /// <summary>
  /// Same traced pattern as Secondary, with DpGetFAspect and DpSetFAspect; the value is stored and
  /// returned as given, with no check or scaling.
  /// </summary>
  public Double Counts
  {
    get
    {
      Double result = default(Double);
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
      DpTraceBindings.DpGetFAspect.OnEntry(methodExecutionArgs);
      try
      {
        result = counts;
      }
      catch (Exception exception)
      {
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpGetFAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            result = (Double) methodExecutionArgs.ReturnValue;
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            throw;
        }
      }
      finally
      {
        DpTraceBindings.DpGetFAspect.OnExit(methodExecutionArgs);
      }
      return result;
    }

    set
    {
      PostSharp.Aspects.Internals.Arguments<Double> arguments = new PostSharp.Aspects.Internals.Arguments<Double>();
      arguments.Arg0 = value;
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
      DpTraceBindings.DpSetFAspect.OnEntry(methodExecutionArgs);
      try
      {
        this.counts = value;
      }
      catch (Exception exception)
      {
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpSetFAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            throw;
        }
      }
      finally
      {
        DpTraceBindings.DpSetFAspect.OnExit(methodExecutionArgs);
      }
    }
  }

  /// <summary>
  /// Read-only ratio of Secondary to the base Used count, traced by DpGetGAspect; it has no field
  /// and is recomputed on every read.
  /// </summary>
  public Double Reserved
  {
    get
    {
      Double result = default(Double);
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
      DpTraceBindings.DpGetGAspect.OnEntry(methodExecutionArgs);
      try
      {
        // When Used is zero a value from ResourceTables.DoubleAt(3) is returned instead of
        // dividing, since double division by zero would give Infinity, or NaN when Secondary is
        // also 0. Otherwise Used is widened to double: Secondary 12.0 with Used 4 gives 3.0, and
        // Secondary 1.0 with Used 3 gives about 0.3333.
        result = (base.Used == 0L) ? ResourceTables.DoubleAt(3) : (this.Secondary / base.Used);
      }
      catch (Exception exception)
      {
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpGetGAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            result = (Double) methodExecutionArgs.ReturnValue;
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            throw;
        }
      }
      finally
      {
        DpTraceBindings.DpGetGAspect.OnExit(methodExecutionArgs);
      }
      return result;
    }
  }

  /// <summary>
  /// Same traced pattern, with DpGetHAspect and DpSetHAspect; stored and returned unchanged.
  /// </summary>
  public Double Tertiary
  {
    get
    {
      Double result = default(Double);
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
      DpTraceBindings.DpGetHAspect.OnEntry(methodExecutionArgs);
      try
      {
        result = tertiary;
      }
      catch (Exception exception)
      {
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpGetHAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            result = (Double) methodExecutionArgs.ReturnValue;
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            throw;
        }
      }
      finally
      {
        DpTraceBindings.DpGetHAspect.OnExit(methodExecutionArgs);
      }
      return result;
    }

    set
    {
      PostSharp.Aspects.Internals.Arguments<Double> arguments = new PostSharp.Aspects.Internals.Arguments<Double>();
      arguments.Arg0 = value;
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
      DpTraceBindings.DpSetHAspect.OnEntry(methodExecutionArgs);
      try
      {
        this.tertiary = value;
      }
      catch (Exception exception)
      {
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpSetHAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            throw;
        }
      }
      finally
      {
        DpTraceBindings.DpSetHAspect.OnExit(methodExecutionArgs);
      }
    }
  }

  /// <summary>
  /// Same traced pattern, with DpGetIAspect and DpSetIAspect; no other member in this class reads
  /// Offset.
  /// </summary>
  public Double Offset
  {
    get
    {
      Double result = default(Double);
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
      DpTraceBindings.DpGetIAspect.OnEntry(methodExecutionArgs);
      try
      {
        result = offset;
      }
      catch (Exception exception)
      {
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpGetIAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            result = (Double) methodExecutionArgs.ReturnValue;
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            throw;
        }
      }
      finally
      {
        DpTraceBindings.DpGetIAspect.OnExit(methodExecutionArgs);
      }
      return result;
    }

    set
    {
      PostSharp.Aspects.Internals.Arguments<Double> arguments = new PostSharp.Aspects.Internals.Arguments<Double>();
      arguments.Arg0 = value;
      PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, arguments);
      DpTraceBindings.DpSetIAspect.OnEntry(methodExecutionArgs);
      try
      {
        this.offset = value;
      }
      catch (Exception exception)
      {
        methodExecutionArgs.Exception = exception;
        DpTraceBindings.DpSetIAspect.OnException(methodExecutionArgs);
        switch (methodExecutionArgs.FlowBehavior)
        {
          case PostSharp.Aspects.FlowBehavior.Continue:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.Return:
            methodExecutionArgs.Exception = null;
            break;

          case PostSharp.Aspects.FlowBehavior.ThrowException:
            throw methodExecutionArgs.Exception;

          case PostSharp.Aspects.FlowBehavior.Default:
          case PostSharp.Aspects.FlowBehavior.RethrowException:
          default:
            throw;
        }
      }
      finally
      {
        DpTraceBindings.DpSetIAspect.OnExit(methodExecutionArgs);
      }
    }
  }

  /// <summary>
  /// Replaces the base text conversion for a Double with value.ToString and a format string fetched
  /// from StringLookup; no format provider is passed, so the current culture decides separators.
  /// </summary>
  protected override String FormatValue(Double value)
  {
    String result = default(String);
    // Unlike the getters, the value being formatted is passed as Arg0, so DpEAspect's handlers can
    // see it.
    PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Internals.Arguments<Double>
    {
      Arg0 = value
    });
    DpTraceBindings.DpEAspect.OnEntry(methodExecutionArgs);
    try
    {
      result = value.ToString(StringLookup.fg(45084));
    }
    catch (Exception exception)
    {
      methodExecutionArgs.Exception = exception;
      DpTraceBindings.DpEAspect.OnException(methodExecutionArgs);
      switch (methodExecutionArgs.FlowBehavior)
      {
        case PostSharp.Aspects.FlowBehavior.Continue:
          methodExecutionArgs.Exception = null;
          break;

        case PostSharp.Aspects.FlowBehavior.Return:
          methodExecutionArgs.Exception = null;
          // When a handler picks Return it supplies the text; a null ReturnValue casts to a null
          // string without error, so callers can get null back from here.
          result = (String) methodExecutionArgs.ReturnValue;
          break;

        case PostSharp.Aspects.FlowBehavior.ThrowException:
          throw methodExecutionArgs.Exception;

        case PostSharp.Aspects.FlowBehavior.Default:
        case PostSharp.Aspects.FlowBehavior.RethrowException:
        default:
          throw;
      }
    }
    finally
    {
      DpTraceBindings.DpEAspect.OnExit(methodExecutionArgs);
    }
    return result;
  }

  /// <summary>
  /// Parameterless constructor whose try body is empty, so only DpConstructorAspect's entry and
  /// exit hooks run, after the base Tally constructor has finished.
  /// </summary>
  public MeasuredValue()
  {
    PostSharp.Aspects.MethodExecutionArgs methodExecutionArgs = new PostSharp.Aspects.MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
    DpTraceBindings.DpConstructorAspect.OnEntry(methodExecutionArgs);
    try
    {
    }
    catch (Exception exception)
    {
      methodExecutionArgs.Exception = exception;
      DpTraceBindings.DpConstructorAspect.OnException(methodExecutionArgs);
      switch (methodExecutionArgs.FlowBehavior)
      {
        case PostSharp.Aspects.FlowBehavior.Continue:
          methodExecutionArgs.Exception = null;
          break;

        case PostSharp.Aspects.FlowBehavior.Return:
          methodExecutionArgs.Exception = null;
          break;

        case PostSharp.Aspects.FlowBehavior.ThrowException:
          throw methodExecutionArgs.Exception;

        case PostSharp.Aspects.FlowBehavior.Default:
        case PostSharp.Aspects.FlowBehavior.RethrowException:
        default:
          throw;
      }
    }
    finally
    {
      DpTraceBindings.DpConstructorAspect.OnExit(methodExecutionArgs);
    }
  }

  /// <summary>
  /// Runs once, before the first instance is created or any static member is used, so Warmup has
  /// been called before any traced instance member of MeasuredValue can run.
  /// </summary>
  static MeasuredValue()
  {
    DpTraceBindings.Warmup();
  }
}
