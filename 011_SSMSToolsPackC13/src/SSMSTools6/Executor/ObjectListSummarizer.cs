/*
 * Summarizes a list of arbitrary objects into a C13ObjectSummarizer. It records capacity and
 * count, finds the smallest and largest value with the default object comparer, and tallies how
 * many times each value occurs. EyBindings tracing hooks wrap Summarize and the constructor.
 * Exceptions from the body are passed to OnException, whose FlowBehavior decides between
 * rethrowing, returning null or returning the aspect's substitute value.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

public class ObjectListSummarizer
{
    public ResourceUsage Summarize(IList<object> values, long capacity)
    {
        ResourceUsage result = null;
        Arguments<IList<object>, long> arguments = new Arguments<IList<object>, long>();
        arguments.Arg0 = values;
        arguments.Arg1 = capacity;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        EyBindings.CtorTracing.OnEntry(args);
        try
        {
            C13ObjectSummarizer summary = new C13ObjectSummarizer();
            summary.Capacity = capacity;
            ((C13Tally<object>)summary).Primary = "";
            summary.Secondary = "";
            if (values.Count == 0)
            {
                return summary;
            }
            summary.Used = values.Count;
            ((C13Tally<object>)summary).Primary = values[0];
            summary.Secondary = values[0];
            for (int index = 0; index < values.Count; index++)
            {
                object value = values[index];
                // Comparer<object>.Default needs the values to implement IComparable, and values
                // that cannot be compared throw ArgumentException, which lands in the catch. A
                // null sorts below any non-null value.
                Comparer<object> comparer = Comparer<object>.Default;
                if (comparer.Compare(value, ((C13Tally<object>)summary).Primary) < 0)
                {
                    ((C13Tally<object>)summary).Primary = value;
                }
                if (comparer.Compare(value, summary.Secondary) > 0)
                {
                    summary.Secondary = value;
                }
                if (!summary.Counts.ContainsKey(value))
                {
                    summary.Counts.Add(value, 0L);
                }
                summary.Counts[value] += 1;
            }
            ((ResourceUsage)summary).Reserved = summary.Counts.Count;
            return summary;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            EyBindings.CtorTracing.OnException(args);
            // A Continue verdict makes Summarize return null; a Return verdict returns the
            // aspect's ReturnValue cast to ResourceUsage.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (ResourceUsage)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            EyBindings.CtorTracing.OnExit(args);
        }
        return result;
    }

    public ObjectListSummarizer()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        EyBindings.MethodTracing.OnEntry(args);
        try
        {
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            EyBindings.MethodTracing.OnException(args);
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
            EyBindings.MethodTracing.OnExit(args);
        }
    }

    static ObjectListSummarizer()
    {
        // Runs EyBindings.Initialize once, before the type is first used.
        EyBindings.Initialize();
    }
}
