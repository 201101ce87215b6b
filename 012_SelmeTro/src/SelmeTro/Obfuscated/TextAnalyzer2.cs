/*
 * Gathers summary figures over a list of text lines, with PostSharp hooks around each call.
 * ComputeStatistics walks the lines once and fills a Statistics object with several results: the
 * lines that sort first and last by string.Compare, a count per distinct line, the position and
 * size of extreme line lengths and word counts, and length and word totals scaled by the line
 * count. After the walk it also picks a value from the sorted lengths and one from the sorted word
 * counts. The start index, step, increments, seeds and divisors are read from EmbeddedDataReader
 * rather than written as literals. The method and the instance constructor both report entry,
 * exception and exit to an AspectSiteThree aspect, and the static constructor calls
 * AspectSiteThree.Initialize first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

public class TextAnalyzer2
{
    public Bounds ComputeStatistics(IList<string> lines, long limit)
    {
        MethodExecutionArgs args;
        Arguments<IList<string>, long> arguments;
        arguments = new Arguments<IList<string>, long>();
        arguments.Arg0 = lines;
        arguments.Arg1 = limit;
        // The aspect receives both call arguments through args, which the catch block later also
        // uses to carry the exception and the chosen FlowBehavior.
        args = new MethodExecutionArgs(null, arguments);
        AspectSiteThree.b.OnEntry(args);
        try
        {
            Statistics statistics;
            statistics = new Statistics();
            statistics.Max = limit;
            statistics.Primary = "";
            statistics.Secondary = "";
            // With no lines, the indexing below would throw and the divisor would be zero, so the
            // result holds only Max and the two empty strings; OnExit still runs through the
            // finally block.
            if (lines.Count == 0)
            {
                return statistics;
            }

            statistics.Min = lines.Count;
            statistics.Primary = lines[EmbeddedDataReader.GetInt(0)];
            statistics.Secondary = lines[EmbeddedDataReader.GetInt(0)];
            // ThirdRange and FirstRange start at value -1, so the first visited line, whose length
            // and word count are at least zero, always replaces them, while FourthRange and
            // SecondRange start from an embedded long that a line must undercut.
            statistics.FourthRange = new KeyValuePair<long, long>(-1L, EmbeddedDataReader.GetLong(0));
            statistics.ThirdRange = new KeyValuePair<long, long>(-1L, -1L);
            statistics.SecondRange = new KeyValuePair<long, long>(-1L, EmbeddedDataReader.GetLong(0));
            statistics.FirstRange = new KeyValuePair<long, long>(-1L, -1L);
            List<int> wordCounts = new List<int>();

            for (int index = EmbeddedDataReader.GetInt(0); index < lines.Count; index += EmbeddedDataReader.GetInt(1))
            {
                string line = lines[index];
                // The third argument turns on case-insensitive comparison when the embedded value
                // is nonzero; the strict comparisons keep the earlier line on ties.
                if (string.Compare(line, statistics.Primary, EmbeddedDataReader.GetInt(1) != 0) < EmbeddedDataReader.GetInt(0))
                {
                    statistics.Primary = line;
                }
                if (string.Compare(line, statistics.Secondary, EmbeddedDataReader.GetInt(1) != 0) > EmbeddedDataReader.GetInt(0))
                {
                    statistics.Secondary = line;
                }
                // A first-seen line gets an entry with an embedded seed before the increment, so
                // the indexer never misses, and repeated lines add to the same entry.
                if (!statistics.Counts.ContainsKey(line))
                {
                    statistics.Counts.Add(line, EmbeddedDataReader.GetInt(0));
                }
                statistics.Counts[line] += EmbeddedDataReader.GetInt(1);

                if (line.Length < statistics.FourthRange.Value)
                {
                    // The key stores the index plus an embedded offset rather than the raw index,
                    // and the strict comparisons keep the first line that reaches a given extreme.
                    statistics.FourthRange = new KeyValuePair<long, long>(index + EmbeddedDataReader.GetInt(1), line.Length);
                }
                if (line.Length > statistics.ThirdRange.Value)
                {
                    statistics.ThirdRange = new KeyValuePair<long, long>(index + EmbeddedDataReader.GetInt(1), line.Length);
                }
                statistics.Alpha += line.Length;

                // A null separator array makes Split break on white-space characters, and the
                // split options come from an embedded value.
                string[] words = line.Split((char[])null, (StringSplitOptions)EmbeddedDataReader.GetInt(1));
                if (words.Length < statistics.SecondRange.Value)
                {
                    statistics.SecondRange = new KeyValuePair<long, long>(index + EmbeddedDataReader.GetInt(1), words.Length);
                }
                if (words.Length > statistics.FirstRange.Value)
                {
                    statistics.FirstRange = new KeyValuePair<long, long>(index + EmbeddedDataReader.GetInt(1), words.Length);
                }
                wordCounts.Add(words.Length);
                statistics.Gamma += words.Length;
            }

            // Until this point, Alpha and Gamma hold running totals of characters and words; both
            // are divided by the line count times an embedded double.
            double divisor = lines.Count * EmbeddedDataReader.GetDouble(7);
            statistics.Alpha = statistics.Alpha / divisor;
            statistics.Gamma = statistics.Gamma / divisor;
            // Offset is the number of distinct lines, because duplicates share one key in Counts.
            statistics.Offset = statistics.Counts.Count;

            // Beta sorts every line in the list, but Delta uses wordCounts, which holds only the
            // lines the loop visited. If the count modulo an embedded value differs from another,
            // one sorted element is taken; otherwise two neighbours are summed and divided by an
            // embedded double.
            List<int> sorted = lines.Select(text => text.Length).OrderBy(length => length).ToList();
            int count = sorted.Count;
            bool odd = count % EmbeddedDataReader.GetInt(4) != EmbeddedDataReader.GetInt(0);
            statistics.Beta = odd
                ? sorted[(count + EmbeddedDataReader.GetInt(1)) / EmbeddedDataReader.GetInt(4) - EmbeddedDataReader.GetInt(1)]
                : (sorted[count / EmbeddedDataReader.GetInt(4) - EmbeddedDataReader.GetInt(1)] + sorted[count / EmbeddedDataReader.GetInt(4)]) / EmbeddedDataReader.GetDouble(18);

            sorted = wordCounts.OrderBy(wordCount => wordCount).ToList();
            count = sorted.Count;
            odd = count % EmbeddedDataReader.GetInt(4) != EmbeddedDataReader.GetInt(0);
            statistics.Delta = odd
                ? sorted[(count + EmbeddedDataReader.GetInt(1)) / EmbeddedDataReader.GetInt(4) - EmbeddedDataReader.GetInt(1)]
                : (sorted[count / EmbeddedDataReader.GetInt(4) - EmbeddedDataReader.GetInt(1)] + sorted[count / EmbeddedDataReader.GetInt(4)]) / EmbeddedDataReader.GetDouble(18);

            return statistics;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            AspectSiteThree.b.OnException(args);
            // Continue and Return swallow the error and yield null. ThrowException throws whatever
            // exception args holds, possibly one the handler replaced. Any other value rethrows
            // the original with its stack trace.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return null;
                }

                case FlowBehavior.ThrowException:
                {
                    throw args.Exception;
                }

                default:
                {
                    throw;
                }
            }
        }
        finally
        {
            // Runs after every normal return, the early return and every throw, so OnExit always
            // follows OnEntry.
            AspectSiteThree.b.OnExit(args);
        }
    }

    public TextAnalyzer2()
    {
        Arguments arguments;
        MethodExecutionArgs args;
        arguments = Arguments.Empty;
        args = new MethodExecutionArgs(null, arguments);
        // The constructor body is empty, so only the aspect's entry and exit hooks do work here.
        AspectSiteThree.d.OnEntry(args);
        try
        {
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            AspectSiteThree.d.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return;
                }

                case FlowBehavior.ThrowException:
                {
                    throw args.Exception;
                }

                default:
                {
                    throw;
                }
            }
        }
        finally
        {
            AspectSiteThree.d.OnExit(args);
        }
    }

    /// <summary>
    /// The static constructor runs once before the type is first used, so Initialize is called
    /// before either aspect call above.
    /// </summary>
    [DebuggerAspectGeneratedCode]
    static TextAnalyzer2()
    {
        AspectSiteThree.Initialize();
    }
}
