/*
 * Computes summary statistics over a list of text lines and returns them as a report, wrapping the
 * work in entry, exit and exception callbacks on tracing objects held by FcBindings. One pass over
 * the lines tracks case-insensitive extremes, per-line counts, shortest and longest lines and word
 * counts, and sums the lengths. Averages and medians are derived after the loop. The catch block
 * lets the tracing callback decide whether to swallow the exception, substitute a return value or
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

public class WordLengthStatistics
{
    /// <summary>
    /// Runs FcBindings.Initialize before the type is first used, so the tracing objects used by the
    /// constructor and ComputeStatistics are set up.
    /// </summary>
    static WordLengthStatistics()
    {
        FcBindings.Initialize();
    }

    public WordLengthStatistics()
    {
        // The constructor has no parameters, so the tracing callbacks receive an empty argument
        // set and a null instance.
        var aspectMethodExecutionArgs = new MethodExecutionArgs(null, PostSharp.Aspects.Arguments.Empty);
        FcBindings.CtorTracing.OnEntry(aspectMethodExecutionArgs);
        FcBindings.CtorTracing.OnExit(aspectMethodExecutionArgs);
    }

    public ResourceUsage ComputeStatistics(IList<string> _itemsForStatistics, long _timeBuild)
    {
        // Packs both parameters so the entry callback can inspect them.
        var enterArgs = new Arguments<IList<string>, long>();
        enterArgs.Arg0 = _itemsForStatistics;
        enterArgs.Arg1 = _timeBuild;
        var aspectMethodExecutionArgs = new MethodExecutionArgs(null, enterArgs);
        FcBindings.ParseTracing.OnEntry(aspectMethodExecutionArgs);
        ResourceUsage result = null;
        try
        {
            var statistics = new ThroughputReport();
            statistics.Capacity = _timeBuild;
            statistics.Used = _itemsForStatistics.Count;
            if (_itemsForStatistics.Count > 0)
            {
                statistics.Primary = _itemsForStatistics[0];
                statistics.Secondary = _itemsForStatistics[0];
                // Each range holds a (1-based line index, value) pair; the -1 maxima and
                // int.MaxValue minima guarantee the first line wins every comparison.
                statistics.LatencyRange = new KeyValuePair<long, long>(-1, -1);
                statistics.SizeRange = new KeyValuePair<long, long>(-1, -1);
                statistics.DepthRange = new KeyValuePair<long, long>(-1, int.MaxValue);
                statistics.ThroughputRange = new KeyValuePair<long, long>(-1, int.MaxValue);
                var _lineLengths = new List<int>();
                int i = 0;
                while (i < _itemsForStatistics.Count)
                {
                    String currLine = _itemsForStatistics[i];
                    // The comparison ignores case, and strict < and > keep the earliest of
                    // equal-ranking lines.
                    if (String.Compare(currLine, statistics.Primary, true) < 0)
                        statistics.Primary = currLine;
                    if (String.Compare(currLine, statistics.Secondary, true) > 0)
                        statistics.Secondary = currLine;
                    if (!statistics.Counts.ContainsKey(currLine))
                        statistics.Counts.Add(currLine, 0);
                    statistics.Counts[currLine] = statistics.Counts[currLine] + 1;
                    // Strict comparison keeps the first of several equally short lines; i + 1
                    // stores a 1-based index.
                    if (currLine.Length < statistics.DepthRange.Value)
                        statistics.DepthRange = new KeyValuePair<long, long>(i + 1, currLine.Length);
                    if (currLine.Length > statistics.SizeRange.Value)
                        statistics.SizeRange = new KeyValuePair<long, long>(i + 1, currLine.Length);
                    statistics.Average += currLine.Length;
                    // A null separator splits on whitespace and RemoveEmptyEntries drops empty
                    // pieces, so "  a  b " gives 2 words and a blank line gives 0.
                    String[] _lw = currLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (_lw.Length < statistics.ThroughputRange.Value)
                        statistics.ThroughputRange = new KeyValuePair<long, long>(i + 1, _lw.Length);
                    if (_lw.Length > statistics.LatencyRange.Value)
                        statistics.LatencyRange = new KeyValuePair<long, long>(i + 1, _lw.Length);
                    _lineLengths.Add(_lw.Length);
                    // Deviation holds the running word total until it is divided after the loop.
                    statistics.Deviation += _lw.Length;
                    ++i;
                }
                // Dividing by a double avoids integer division, e.g. 7 words over 2 lines gives
                // 3.5; the count is above zero here.
                double _itemsCount = _itemsForStatistics.Count * 1.0;
                statistics.Deviation = statistics.Deviation / _itemsCount;
                statistics.Reserved = statistics.Counts.Count;
                statistics.Average = statistics.Average / _itemsCount;
                IList<int> _sortedLengths = _itemsForStatistics.Select(s => s.Length).OrderBy(s => s).ToList();
                int _sortedCount = _sortedLengths.Count;
                bool _hasReminder = _sortedCount % 2 > 0;
                // Median line length: for 3 items the middle index is (3+1)/2-1 = 1; for lengths
                // 3,5,8,10 it averages indices 1 and 2 to (5+8)/2.0 = 6.5.
                statistics.Peak = _hasReminder ? _sortedLengths[(_sortedCount + 1) / 2 - 1] : (_sortedLengths[_sortedCount / 2 - 1] + _sortedLengths[_sortedCount / 2]) / 2.0;
                _sortedLengths = _lineLengths.OrderBy(l => l).ToList();
                _sortedCount = _sortedLengths.Count;
                _hasReminder = _sortedCount % 2 > 0;
                // Same median rule applied to the per-line word counts collected in the loop.
                statistics.Tolerance = _hasReminder ? _sortedLengths[(_sortedCount + 1) / 2 - 1] : (_sortedLengths[_sortedCount / 2 - 1] + _sortedLengths[_sortedCount / 2]) / 2.0;
            }
            else
            {
                // An empty list sets only the extremes to empty strings; ranges, averages and
                // medians are not assigned.
                statistics.Secondary = "";
                statistics.Primary = "";
            }
            result = statistics;
        }
        catch (Exception ex)
        {
            // The callback's FlowBehavior decides the outcome; result is still null here because
            // it is assigned only as the last step of the try.
            aspectMethodExecutionArgs.Exception = ex;
            FcBindings.ParseTracing.OnException(aspectMethodExecutionArgs);
            switch (aspectMethodExecutionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    // Continue swallows the exception, so the method returns null.
                    aspectMethodExecutionArgs.Exception = null;
                    break;
                case FlowBehavior.Return:
                    aspectMethodExecutionArgs.Exception = null;
                    // Return swallows it and returns whatever the callback placed in ReturnValue.
                    result = (ResourceUsage)aspectMethodExecutionArgs.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    // Throws the Exception property, which the callback may have replaced.
                    throw aspectMethodExecutionArgs.Exception;
                default:
                    // Any other behavior rethrows the original exception, keeping its stack trace.
                    throw;
            }
        }
        finally
        {
            // OnExit runs on every path, including after a throw.
            FcBindings.ParseTracing.OnExit(aspectMethodExecutionArgs);
        }
        return result;
    }
}
