/*
 * Scans a list of byte-array pages and fills one MeasurementRange with statistics about them. Each
 * page becomes an uppercase hex key prefixed with "0x". The scan tracks the smallest and largest
 * key, a count per key, and the position and length of the shortest and longest page. It then
 * stores a length average, the number of distinct keys and a middle value of the sorted lengths.
 * Every method body runs inside entry, exception and exit hooks whose outcome decides what the
 * caller gets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

public class PageAnalyzer
{
    public ResourceUsage Analyze(IList<byte[]> pages, long capacity)
    {
        ResourceUsage result = null;
        // Packs both parameters so the hooks can see them through executionArgs.
        Arguments<IList<byte[]>, long> arguments = new Arguments<IList<byte[]>, long>();
        arguments.Arg0 = pages;
        arguments.Arg1 = capacity;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        MethodAspects.b.OnEntry(executionArgs);
        try
        {
            // One object, seen as MeasurementRange, C13Tally<string> and ResourceUsage, holds
            // every result, so writes through any view land in the same instance.
            MeasurementRange range = new MeasurementRange();
            C13Tally<string> tally = range;
            tally.Primary = "";
            range.Capacity = capacity;
            tally.Secondary = "";
            // With no pages, the method returns only the capacity and the two empty keys; the
            // finally block still runs the exit hook.
            if (pages.Count == 0)
            {
                return range;
            }
            range.Used = pages.Count;

            // Seeds both the smallest and largest key with one page so the comparisons in the loop
            // have a starting value.
            string first = "0x" + BitConverter.ToString(pages[TableAccessor.IntAt(0)]).Replace("-", "");
            tally.Primary = first;
            tally.Secondary = first;
            range.Counts = new KeyValuePair<long, long>(-1L, TableAccessor.LongAt(0));
            range.Secondary = new KeyValuePair<long, long>(-1L, -1L);

            // The same table value serves as the loop stride and picks whether key comparisons
            // ignore case.
            bool ignoreCase = TableAccessor.IntAt(1) != 0;
            for (int index = TableAccessor.IntAt(0); index < pages.Count; index += TableAccessor.IntAt(1))
            {
                byte[] page = pages[index];
                string key = "0x" + BitConverter.ToString(page).Replace("-", "");
                if (string.Compare(key, tally.Primary, ignoreCase) < TableAccessor.IntAt(0))
                {
                    tally.Primary = key;
                }
                if (string.Compare(key, tally.Secondary, ignoreCase) > TableAccessor.IntAt(0))
                {
                    tally.Secondary = key;
                }
                // Counts are created on a key's first sighting and then incremented, so duplicate
                // pages share one entry.
                if (!tally.Counts.ContainsKey(key))
                {
                    tally.Counts.Add(key, (long)TableAccessor.IntAt(0));
                }
                tally.Counts[key] = tally.Counts[key] + TableAccessor.IntAt(1);
                // Each pair stores a position derived from the loop index together with a page
                // length, for the shortest and longest page respectively.
                if (page.Length < range.Counts.Value)
                {
                    range.Counts = new KeyValuePair<long, long>((long)(index + TableAccessor.IntAt(1)), (long)page.Length);
                }
                if (page.Length > range.Secondary.Value)
                {
                    range.Secondary = new KeyValuePair<long, long>((long)(index + TableAccessor.IntAt(1)), (long)page.Length);
                }
                range.Reserved += page.Length;
            }
            // The summed lengths are divided by the page count times a table factor; the next line
            // stores the distinct key count through the ResourceUsage view.
            range.Reserved = range.Reserved / (pages.Count * TableAccessor.DoubleAt(7));
            ((ResourceUsage)range).Reserved = tally.Counts.Count;

            List<int> lengths = pages.Select(page => page.Length).OrderBy(length => length).ToList();
            int count = lengths.Count;
            // Whether the sorted length count leaves a remainder decides whether Ratio takes one
            // middle entry or averages two neighbours.
            bool odd = (uint)(count % TableAccessor.IntAt(4)) > (uint)TableAccessor.IntAt(0);
            range.Ratio = odd
                ? lengths[(count + TableAccessor.IntAt(1)) / TableAccessor.IntAt(4) - TableAccessor.IntAt(1)]
                : (lengths[count / TableAccessor.IntAt(4) - TableAccessor.IntAt(1)] + lengths[count / TableAccessor.IntAt(4)]) / TableAccessor.DoubleAt(18);
            result = range;
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            MethodAspects.b.OnException(executionArgs);
            // Continue leaves result as it was before the failure; Return takes the hook's
            // ReturnValue; ThrowException throws the exception the hook left; any other value
            // rethrows the original.
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    result = (ResourceUsage)executionArgs.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodAspects.b.OnExit(executionArgs);
        }
        return result;
    }

    public PageAnalyzer()
    {
        // The constructor body is empty, so the hooks only observe object creation.
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        MethodAspects.d.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            MethodAspects.d.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodAspects.d.OnExit(executionArgs);
        }
    }

    [DebuggerAspectGeneratedCode]
    static PageAnalyzer()
    {
        MethodAspects.a();
    }
}
