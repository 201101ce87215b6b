/*
 * Warns when a sort whose OptimizedSortOrder equals StaticData.TrueBool is estimated to handle
 * more rows than the configured MaxRowsForSort. The row count comes from EstimateRows if present,
 * or else from EstimatedRowsRead. That figure is multiplied by EstimatedRebinds only when it
 * exceeds TableAccessor.DoubleAt(2). With neither key, the DoubleAt(2) default is compared.
 */
using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class SortRowsRule : IItemRule
{
    public IList<LabeledSample> Match(C13CacheState a)
    {
        double eRows = 0.0;
        List<LabeledSample> errors = new List<LabeledSample>();
        bool isOptimizizedSort = a.GetEntries().ContainsKey("OptimizedSortOrder");
        if (!isOptimizizedSort)
            return errors;

        // The value must match StaticData.TrueBool exactly as text, since string inequality is
        // case-sensitive, so other spellings of true skip the check.
        if (a.GetEntries()["OptimizedSortOrder"] != StaticData.TrueBool)
            return errors;

        eRows = TableAccessor.DoubleAt(2);
        bool isNumberPresed = a.GetEntries().ContainsKey("EstimateRows");
        if (isNumberPresed)
        {
            eRows = Convert.ToDouble(a.GetEntries()["EstimateRows"],
                System.Globalization.CultureInfo.CurrentCulture);
        }
        else if (a.GetEntries().ContainsKey("EstimatedRowsRead"))
        {
            eRows = Convert.ToDouble(a.GetEntries()["EstimatedRowsRead"],
                System.Globalization.CultureInfo.CurrentCulture);
            bool hasRebind = a.GetEntries().ContainsKey("EstimatedRebinds");
            if (hasRebind)
            {
                double eRebinds = Convert.ToDouble(a.GetEntries()["EstimatedRebinds"],
                    System.Globalization.CultureInfo.CurrentCulture);
                // Rebinds not above DoubleAt(2) leave the rows-read figure as it is. Otherwise it
                // is multiplied; for example, 500 rows read with 40 rebinds becomes 20,000 when 40
                // exceeds that threshold.
                if (eRebinds > TableAccessor.DoubleAt(2))
                    eRows *= eRebinds;
            }
        }

        if (eRows > EPACustomSettings.Instance().MaxRowsForSort)
        {
            LabeledSample error = new LabeledSample();
            error.SetWeight(TableAccessor.DoubleAt(17));
            error.SetLabel("Too many rows for sort " + EPACustomSettings.Instance().MaxRowsForSort.ToString() +
                " rows.");
            error.SetCode(StaticData.AdvisorSolutionSortWarnings);
            errors.Add(error);
        }
        return errors;
    }
}
