/*
 * Returns a single warning when the plan's node count is above the configured maximum for plan
 * operators. Otherwise it returns an empty list.
 */
using System.Collections.Generic;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class PlanOperatorCountRule : IAnalyzer
{
    IList<SummaryRow> IAnalyzer.BuildRuleMatrix(IList<PageStore> nodes) => CollectCountFindings(nodes);

    public IList<SummaryRow> CollectCountFindings(IList<PageStore> nodes)
    {
        List<SummaryRow> result = new List<SummaryRow>();

        int numberOfOperators = nodes.Count;
        // Equality does not trigger the warning. With a maximum of 50, a plan of 50 nodes passes
        // and one of 51 is flagged.
        if (numberOfOperators <= EPACustomSettings.Instance().MaxNumberOfPlanOperators) return result;

        SummaryRow rez = new SummaryRow();

        rez.SetAmount(ResourceTables.DoubleAt(10));
        rez.SetText(Resources.numberOfOperators + numberOfOperators.ToString() + Resources.max);
        rez.SetDetail(Resources.WARN_NumberOfOperators);
        result.Add(rez);

        return result;
    }
}
