/*
 * Compares one node's actual and estimated row counts against a tolerance given as a percentage in
 * the settings. It returns one warning row when the actual count falls outside that band. Nodes
 * lacking either value give no finding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class EstimateDeviationRule : AnalysisRuleBase
{
    public IList<SummaryRow> CheckEstimates(PageStore node)
    {
        decimal actualRows;
        decimal estimatedRows;

        List<SummaryRow> result = new List<SummaryRow>();
        if (!node.GetPages().ContainsKey("ActualRows")) return result;
        if (!node.GetPages().ContainsKey("EstimatedRows")) return result;

        // Both values are parsed with the current culture and any number style. Text that is not
        // numeric makes decimal.Parse throw.
        actualRows = decimal.Parse(node.GetPages()["ActualRows"], NumberStyles.Any, CultureInfo.CurrentCulture);
        estimatedRows = decimal.Parse(node.GetPages()["EstimatedRows"], NumberStyles.Any, CultureInfo.CurrentCulture);


        decimal maxDelta = Convert.ToDecimal(EPACustomSettings.Instance().DiffBetweenActualAndEstimatedForAnyOperator);
        // This turns the percentage setting into a fraction, so a setting of 50 becomes 0.5.
        maxDelta = maxDelta / 100;


        // With an estimate of 100 and a tolerance of 0.5, the band runs from 50 to 150. Actual
        // counts of 49 or 151 are flagged, while 50 and 150 themselves pass.
        if (actualRows < estimatedRows * (1 - maxDelta) || actualRows > estimatedRows * (1 + maxDelta))
        {
            SummaryRow res = new SummaryRow();
            res.SetAmount(ResourceTables.DoubleAt(11));
            res.SetText(string.Format(Resources.ActEstRows + EPACustomSettings.Instance().DiffBetweenActualAndEstimatedForAnyOperator.ToString("0.##") + Resources.percent, actualRows, estimatedRows));
            res.SetDetail(Resources.WARN_ActEstRows + Environment.NewLine + Resources.CheckStatisctisUpToDate);
            result.Add(res);
        }

        return result;
    }
}
