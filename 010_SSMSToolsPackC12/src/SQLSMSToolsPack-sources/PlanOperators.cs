using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed partial class OperatorWarningRule : IItemResolver
{
    public IList<Item> Resolve(IList<PageCache> pages)
    {
        OperatorWarningRule.RowFilter filter = new OperatorWarningRule.RowFilter();
        List<Item> itemList = new List<Item>();
        filter.HasRows = false;
        filter.Candidates = pages
            .SelectMany(
                Selectors.PropertiesSelector ?? (Selectors.PropertiesSelector = Selectors.Instance.GetProperties),
                Selectors.PairSelector ?? (Selectors.PairSelector = Selectors.Instance.PairWithProperty))
            .Where(new Func<Twin<PageCache, KeyValuePair<string, string>>, bool>(filter.IsPairMatch))
            .Select(Selectors.ItemSelector ?? (Selectors.ItemSelector = Selectors.Instance.GetItem));
        if (filter.Candidates.Count() == 0)
            return itemList;
        IEnumerable<PageCache> remaining = pages.Where(new Func<PageCache, bool>(filter.IsWithinRowRange)).Except(filter.Candidates);
        if (remaining.Count() == 0)
            return itemList;
        Item item = new Item();
        item.SetScore(ConstantLookup.GetDouble(10));
        item.SetLabel(StringTable.Get(30764));
        item.SetText(StringTable.Get(31221));
        foreach (PageCache current in remaining)
            item.SetText(item.GetText() + Environment.NewLine + current.GetCount().ToString() + StringTable.Get(31153) + current.GetLabel());
        itemList.Add(item);
        return itemList;
    }

    public OperatorWarningRule()
    {
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ResultAspects.ResultReadAspect.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            ResultAspects.ResultReadAspect.OnException(executionArgs);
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
        public IEnumerable<PageCache> Candidates;

        public RowFilter()
        {
        }

        internal bool IsWithinRowRange(PageCache page)
        {
            return page.GetCount() > this.Candidates.Min(Selectors.MinRowCountSelector ?? (Selectors.MinRowCountSelector = Selectors.Instance.GetRowCountForMin))
                && page.GetCount() < this.Candidates.Max(Selectors.MaxRowCountSelector ?? (Selectors.MaxRowCountSelector = Selectors.Instance.GetRowCountForMax));
        }
    }

    [Serializable]
    private sealed class Selectors
    {
        public static readonly OperatorWarningRule.Selectors Instance = new OperatorWarningRule.Selectors();
        public static Func<PageCache, IEnumerable<KeyValuePair<string, string>>> PropertiesSelector;
        public static Func<PageCache, KeyValuePair<string, string>, Twin<PageCache, KeyValuePair<string, string>>> PairSelector;
        public static Func<Twin<PageCache, KeyValuePair<string, string>>, PageCache> ItemSelector;
        public static Func<PageCache, long> MinRowCountSelector;
        public static Func<PageCache, long> MaxRowCountSelector;

        public Selectors()
        {
        }

        internal IEnumerable<KeyValuePair<string, string>> GetProperties(PageCache page) => page.GetPages();

        internal Twin<PageCache, KeyValuePair<string, string>> PairWithProperty(PageCache page, KeyValuePair<string, string> property) => new Twin<PageCache, KeyValuePair<string, string>>(page, property);

        internal PageCache GetItem(Twin<PageCache, KeyValuePair<string, string>> pair) => pair.First();

        internal long GetRowCountForMin(PageCache page) => page.GetCount();

        internal long GetRowCountForMax(PageCache page) => page.GetCount();
    }
}
