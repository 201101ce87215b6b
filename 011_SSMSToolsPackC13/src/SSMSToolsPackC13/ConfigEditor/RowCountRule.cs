/*
 * Reports row estimates above the configured HighNumberOfRows, but only for entries that contain
 * the key returned by StringTable.fh(7165). The estimate is EstimateRows when present. Otherwise
 * it is the product of the StaticData.EstimatedRowsReadElement value and EstimatedRebinds when
 * both exist, and with neither nothing is reported.
 */
using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class RowCountRule : IItemRule
{
    public IList<LabeledSample> Match(C13CacheState a)
    {
        List<LabeledSample> errors = new List<LabeledSample>();
        bool isNumberPresed = a.GetEntries().ContainsKey(StringTable.fh(7165));
        if (!isNumberPresed)
            return errors;

        bool isHigh = false;
        if (a.GetEntries().ContainsKey("EstimateRows"))
        {
            // EstimateRows takes priority: when it exists, the rows-read and rebinds path is not
            // consulted, even if this value is low.
            if (Convert.ToDouble(a.GetEntries()["EstimateRows"], System.Globalization.CultureInfo.CurrentCulture)
                > EPACustomSettings.Instance().HighNumberOfRows)
                isHigh = true;
        }
        else if (a.GetEntries().ContainsKey(StaticData.EstimatedRowsReadElement)
            && a.GetEntries().ContainsKey("EstimatedRebinds"))
        {
            var estimate = Convert.ToDouble(a.GetEntries()[StaticData.EstimatedRowsReadElement],
                System.Globalization.CultureInfo.CurrentCulture);
            var rebinds = Convert.ToDouble(a.GetEntries()["EstimatedRebinds"],
                System.Globalization.CultureInfo.CurrentCulture);
            // Example: 2,000 rows read with 50 rebinds gives 100,000, which is compared strictly
            // against the limit; zero rebinds yields 0 and never flags.
            if (estimate * rebinds > EPACustomSettings.Instance().HighNumberOfRows)
                isHigh = true;
        }

        if (isHigh)
        {
            LabeledSample error = new LabeledSample();
            error.SetWeight(TableAccessor.DoubleAt(16));
            error.SetLabel(StringTable.fh(6963)
                + EPACustomSettings.Instance().HighNumberOfRows.ToString() + " rows.");
            error.SetCode(StaticData.AdvisorSolutionEstimationRows);
            errors.Add(error);
        }
        return errors;
    }
}
