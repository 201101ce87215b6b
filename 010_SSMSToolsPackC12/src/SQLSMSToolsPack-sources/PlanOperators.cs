/*
 * Builds at most one warning item. Pages holding a key-value pair accepted by
 * RowFilter.IsPairMatch become candidates. Every other page whose count lies strictly between the
 * lowest and highest candidate count is listed in the item's text. Resolve builds a deferred LINQ
 * query and stores it on the RowFilter, whose range test reads it back. No candidates, or no page
 * in range, gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed partial class OperatorWarningRule : IItemResolver
{
    public IList<Item> Resolve(IList<C12PageCache> pages)
    {
        OperatorWarningRule.RowFilter filter = new OperatorWarningRule.RowFilter();
        List<Item> itemList = new List<Item>();
        filter.HasRows = false;
        // One pair is made per key-value entry, and each kept pair maps back to its page, so a
        // page with several matching entries appears several times. Each delegate is created on
        // first use and then reused from its static field.
        filter.Candidates = pages
            .SelectMany(
                Selectors.PropertiesSelector ?? (Selectors.PropertiesSelector = Selectors.Instance.GetProperties),
                Selectors.PairSelector ?? (Selectors.PairSelector = Selectors.Instance.PairWithProperty))
            .Where(new Func<Twin<C12PageCache, KeyValuePair<string, string>>, bool>(filter.IsPairMatch))
            .Select(Selectors.ItemSelector ?? (Selectors.ItemSelector = Selectors.Instance.GetItem));
        // The query is deferred, so this Count runs it, and the later Min, Max and Except calls
        // each run it again.
        if (filter.Candidates.Count() == 0)
            return itemList;
        // With candidate counts 10 and 50, a page counting 30 qualifies but pages counting 10 or
        // 50 do not. One candidate, or candidates with equal counts, leaves no page in range.
        // Except also removes candidate pages and duplicates.
        IEnumerable<C12PageCache> remaining = pages.Where(new Func<C12PageCache, bool>(filter.IsWithinRowRange)).Except(filter.Candidates);
        if (remaining.Count() == 0)
            return itemList;
        Item item = new Item();
        item.SetScore(ConstantLookup.GetDouble(10));
        item.SetLabel(StringTable.Get(30764));
        item.SetText(StringTable.Get(31221));
        // Each in-range page adds one line made of its count, a separator string and its label.
        foreach (C12PageCache current in remaining)
            item.SetText(item.GetText() + Environment.NewLine + current.GetCount().ToString() + StringTable.Get(31153) + current.GetLabel());
        itemList.Add(item);
        return itemList;
    }

    public OperatorWarningRule()
    {
        // OnEntry runs before the empty constructor body, and OnExit runs in finally on every
        // exit.
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ResultAspects.ResultReadAspect.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            ResultAspects.ResultReadAspect.OnException(executionArgs);
            // Continue or Return swallow the exception and return. ThrowException throws whatever
            // exception the aspect left in the arguments, and any other value rethrows the
            // original.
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
            ResultAspects.ResultReadAspect.OnExit(executionArgs);
        }
    }

    [DebuggerAspectGeneratedCode]
    static OperatorWarningRule() => ResultAspects.Reset();

    private sealed partial class RowFilter
    {
        public bool HasRows;
        public IEnumerable<C12PageCache> Candidates;

        public RowFilter()
        {
        }

        internal bool IsWithinRowRange(C12PageCache page)
        {
            // Min and Max throw on an empty sequence, which the early return in Resolve rules out.
            // Both re-enumerate Candidates for each page tested.
            return page.GetCount() > this.Candidates.Min(Selectors.MinRowCountSelector ?? (Selectors.MinRowCountSelector = Selectors.Instance.GetRowCountForMin))
                && page.GetCount() < this.Candidates.Max(Selectors.MaxRowCountSelector ?? (Selectors.MaxRowCountSelector = Selectors.Instance.GetRowCountForMax));
        }
    }

    [Serializable]
    private sealed class Selectors
    {
        public static readonly OperatorWarningRule.Selectors Instance = new OperatorWarningRule.Selectors();
        public static Func<C12PageCache, IEnumerable<KeyValuePair<string, string>>> PropertiesSelector;
        public static Func<C12PageCache, KeyValuePair<string, string>, Twin<C12PageCache, KeyValuePair<string, string>>> PairSelector;
        public static Func<Twin<C12PageCache, KeyValuePair<string, string>>, C12PageCache> ItemSelector;
        public static Func<C12PageCache, long> MinRowCountSelector;
        public static Func<C12PageCache, long> MaxRowCountSelector;

        public Selectors()
        {
        }

        internal IEnumerable<KeyValuePair<string, string>> GetProperties(C12PageCache page) => page.GetPages();

        internal Twin<C12PageCache, KeyValuePair<string, string>> PairWithProperty(C12PageCache page, KeyValuePair<string, string> property) => new Twin<C12PageCache, KeyValuePair<string, string>>(page, property);

        internal C12PageCache GetItem(Twin<C12PageCache, KeyValuePair<string, string>> pair) => pair.First();

        internal long GetRowCountForMin(C12PageCache page) => page.GetCount();

        internal long GetRowCountForMax(C12PageCache page) => page.GetCount();
    }
}
