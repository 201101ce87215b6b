/*
 * Looks through every node's page entries for the first one keyed "MissingIndex". If that entry's
 * value equals the text that StringLookup.fg(10025) returns, it yields one warning row. Otherwise
 * it yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class ValueLookupRule : IAnalyzer
{
    IList<SummaryRow> IAnalyzer.BuildRuleMatrix(IList<PageStore> nodes) => CollectFindings(nodes);

    public IList<SummaryRow> CollectFindings(IList<PageStore> nodes)
    {
        string missingIndex = nodes.SelectMany(n => n.GetPages(), (n, od) => new { n, od })
            .Where(x => x.od.Key == "MissingIndex")
            .Select(x => x.od.Value)
            .FirstOrDefault();

        List<SummaryRow> result = new List<SummaryRow>();
        // A null value means that no node carried the key. Any other value that differs from the
        // looked-up text also gives no finding.
        if (missingIndex == null || missingIndex != StringLookup.fg(10025)) return result;

        SummaryRow res = new SummaryRow();
        res.SetAmount(ResourceTables.DoubleAt(1));
        res.SetText("MissingIndex");
        res.SetDetail(Resources.WARN_MissingIndex);
        result.Add(res);

        return result;
    }
}
