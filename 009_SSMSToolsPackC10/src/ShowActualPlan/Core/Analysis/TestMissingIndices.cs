/*
 * Picks out the nodes that have at least one page entry accepted by RangeFilter.IsMatch. It then
 * finds the other nodes whose count lies strictly between the smallest and largest count of those
 * picked nodes. All such nodes go into one warning row, one line each, and nothing is reported
 * when either set is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class RowCountValidator : IAnalyzer
{
    IList<SummaryRow> IAnalyzer.BuildRuleMatrix(IList<PageStore> nodes) => CollectRowFindings(nodes);

    public IList<SummaryRow> CollectRowFindings(IList<PageStore> nodes)
    {
        RangeFilter filter = new RangeFilter();
        List<SummaryRow> result = new List<SummaryRow>();
        filter.IsReady = false;
        // The query is deferred, so it runs again on each Count, Min, Max and Except. A node with
        // several matching entries appears once per match, which Except then collapses.
        filter.Rows = nodes.SelectMany(n => n.GetPages(), (n, od) => new { n, od })
            .Where(x => filter.IsMatch(x.od))
            .Select(x => x.n);

        if (filter.Rows.Count() == 0) return result;

        // Both bounds are strict. With picked counts of 10 and 100, a node counting 50 qualifies,
        // while nodes counting 10 or 100 do not.
        IEnumerable<PageStore> inRange = nodes.Where(filter.IsInRange).Except(filter.Rows);
        if (inRange.Count() == 0) return result;

        SummaryRow res = new SummaryRow();
        res.SetAmount(ResourceTables.DoubleAt(9));
        res.SetText(StringLookup.fg(10240));
        res.SetDetail(StringLookup.fg(10203));
        foreach (PageStore node in inRange)
        {
            // Each qualifying node adds a new line made of its count, a separator and its label.
            res.SetText(string.Concat(res.GetText(), Environment.NewLine, node.GetCount().ToString(), StringLookup.fg(10308), node.GetLabel()));
        }
        result.Add(res);

        return result;
    }

    private sealed partial class RangeFilter
    {
        public bool IsReady;
        public IEnumerable<PageStore> Rows;

        internal bool IsInRange(PageStore node)
        {
            return node.GetCount() > Rows.Min(r => r.GetCount())
                && node.GetCount() < Rows.Max(r => r.GetCount());
        }
    }
}
