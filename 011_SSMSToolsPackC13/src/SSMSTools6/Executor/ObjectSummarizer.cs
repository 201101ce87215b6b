/*
 * Adds a text description and a key-value export of its figures to the object tally that
 * ObjectListSummarizer fills. Describe appends the result of i to the base description.
 * ToDictionary packs capacity, use, availability, a reserved figure and both extremes into six
 * entries whose keys come from StringTable lookups. ExBindings tracing hooks wrap every member,
 * including the constructor, and their OnException can rethrow, swallow or replace a failure.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;

public class C13ObjectSummarizer : C13Tally<object>
{
    public C13ObjectSummarizer()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        // The constructor body is empty, so only the hooks do any work here.
        ExBindings.CtorTracing.OnEntry(args);
        try
        {
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            ExBindings.CtorTracing.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    return;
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
            ExBindings.CtorTracing.OnExit(args);
        }
    }

    public override string Describe()
    {
        string result = null;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        ExBindings.MethodDTracing.OnEntry(args);
        try
        {
            // string.Concat treats a null from either part as empty, so result stays unset only
            // when something throws.
            result = string.Concat(base.Describe(), this.i());
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            ExBindings.MethodDTracing.OnException(args);
            switch (args.FlowBehavior)
            {
                // Continue makes Describe return null. Return hands back the aspect's ReturnValue
                // cast to string.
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
            ExBindings.MethodDTracing.OnExit(args);
        }
        return result;
    }

    public override Dictionary<string, object> ToDictionary()
    {
        Dictionary<string, object> result = null;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        ExBindings.MethodJTracing.OnEntry(args);
        try
        {
            // The whole dictionary is built in one initializer, so a failure in any getter leaves
            // result null rather than partly filled. The reserved entry adds Math.Sign(Available):
            // with Reserved 2 it is 3 when Available is 5, 2 when Available is 0 and 1 when
            // Available is negative.
            result = new Dictionary<string, object>
            {
                { StringTable.fh(38921), this.Capacity },
                { StringTable.fh(38931), this.Used },
                { StringTable.fh(38944), this.Available },
                { StringTable.fh(38957), ((ResourceUsage)this).Reserved + Math.Sign(this.Available) },
                { StringTable.fh(38970), this.Secondary },
                { StringTable.fh(38974), base.Primary }
            };
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            ExBindings.MethodJTracing.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    // A non-null ReturnValue of another type makes this cast throw
                    // InvalidCastException; the finally block still runs OnExit.
                    result = (Dictionary<string, object>)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ExBindings.MethodJTracing.OnExit(args);
        }
        return result;
    }

    static C13ObjectSummarizer()
    {
        // Runs ExBindings.Initialize once, before the first instance is built or any static member
        // is used.
        ExBindings.Initialize();
    }
}
