/*
 * Builds summary statistics for a list of doubles in a NumericMeasurement. It sorts a copy of the
 * values, then records count, extremes and how often each value occurs. It then runs a one-pass
 * mean and variance update and stores the population standard deviation and the median. OnEntry
 * and OnExit hooks from NumericAspects wrap Summarize and the constructor. Any exception goes to
 * OnException, whose FlowBehavior decides whether it is rethrown, replaced or turned into a
 * returned value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

public class C13DoubleSummarizer
{
    public ResourceUsage Summarize(IList<double> values, long capacity)
    {
        ResourceUsage result = null;
        Arguments<IList<double>, long> arguments = new Arguments<IList<double>, long>();
        arguments.Arg0 = values;
        arguments.Arg1 = capacity;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        NumericAspects.b.OnEntry(args);
        try
        {
            NumericMeasurement measurement = new NumericMeasurement();
            measurement.Capacity = capacity;
            // With no values only Capacity is set, and the return still passes through the finally
            // block, so OnExit runs. A null list throws here and is routed to the catch.
            if (values.Count == 0)
            {
                return measurement;
            }
            // Sorting a new list leaves the caller's list untouched and lets the extremes and
            // median be read by index.
            List<double> sorted = values.OrderBy(value => value).ToList();
            measurement.Used = values.Count;
            ((C13Tally<double>)measurement).Primary = sorted[0];
            ((C13Tally<double>)measurement).Secondary = sorted[sorted.Count - 1];
            double mean = 0.0;
            double squaredDeviations = 0.0;
            int count = 0;
            for (int index = 0; index < sorted.Count; index++)
            {
                double value = sorted[index];
                measurement.Primary += value;
                if (!((C13Tally<double>)measurement).Counts.ContainsKey(value))
                {
                    ((C13Tally<double>)measurement).Counts.Add(value, 0L);
                }
                ((C13Tally<double>)measurement).Counts[value] += 1;
                count += 1;
                // Welford update: for values 2, 4, 6 the mean goes 2, 3, 4 and squaredDeviations
                // goes 0, 2, 8, which is the sum of squared distances from the final mean.
                double previousMean = mean;
                mean += (value - previousMean) / count;
                squaredDeviations += (value - previousMean) * (value - mean);
            }
            ((ResourceUsage)measurement).Reserved = ((C13Tally<double>)measurement).Counts.Count;
            // Dividing by count rather than count minus one gives the population deviation: for
            // the values above, the square root of 8 / 3 is about 1.63.
            measurement.Reserved = Math.Sqrt(squaredDeviations / count);
            int total = sorted.Count;
            // Secondary ends holding the median, replacing the maximum set above. With 5 values,
            // index (5 + 1) / 2 - 1 = 2 is the middle one; with 4 values, the entries at indexes 1
            // and 2 are averaged.
            bool odd = total % 2 != 0;
            measurement.Secondary = odd
                ? sorted[(total + 1) / 2 - 1]
                : (sorted[total / 2 - 1] + sorted[total / 2]) / 2.0;
            return measurement;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            NumericAspects.b.OnException(args);
            // Continue leaves result null. Return takes the aspect's ReturnValue. ThrowException
            // throws whatever exception the aspect left in args. Any other value rethrows the
            // original exception with its stack trace.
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
            NumericAspects.b.OnExit(args);
        }
        return result;
    }

    public C13DoubleSummarizer()
    {
        // The constructor body is empty, so the aspect hooks are its only work.
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        NumericAspects.d.OnEntry(args);
        try
        {
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            NumericAspects.d.OnException(args);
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
            NumericAspects.d.OnExit(args);
        }
    }

    /// <summary>
    /// Runs NumericAspects.a once, before the first instance is created or any static member is
    /// used.
    /// </summary>
    static C13DoubleSummarizer()
    {
        NumericAspects.a();
    }
}
