/*
 * Sums the values of every page entry under one looked-up key and returns a list holding a single
 * summary row when that sum exceeds a configured threshold, or an empty list otherwise; the
 * interface method only forwards to Summarize.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class SummaryBuilder : IAnalyzer
{
    IList<SummaryRow> IAnalyzer.BuildRuleMatrix(IList<PageStore> nodes) => Summarize(nodes);

    public IList<SummaryRow> Summarize(IList<PageStore> pages)
    {
        double total = (from page in pages
                        from entry in page.GetPages()
                        where entry.Key == StringLookup.fg(10042)
                        select Convert.ToDouble(entry.Value)).Sum();

        List<SummaryRow> returnValue = new List<SummaryRow>();
        // Written as a negated <=, so a NaN total also produces the row.
        if (!(total <= ResourceTables.DoubleAt(8)))
        {
            SummaryRow row = new SummaryRow();
            row.SetAmount(ResourceTables.DoubleAt(6));
            row.SetText(StringLookup.fg(9678)
                + (total * ResourceTables.DoubleAt(7)).ToString(StringLookup.fg(9756))
                + StringLookup.fg(9730)
                + Environment.NewLine
                + StringLookup.fg(9853));
            row.SetDetail(StringLookup.fg(9867));
            returnValue.Add(row);
        }
        return returnValue;
    }

    public SummaryBuilder()
    {
    }
}
