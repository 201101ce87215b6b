/*
 * Checks entries whose Parallel value is exactly "1" and which also carry EstimateIO, EstimateCPU
 * and AvgRowSize; any missing key ends the check with an empty list. It computes EstimateIO /
 * (EstimateCPU × AvgRowSize) and reports one sample when that ratio lies above
 * TableAccessor.DoubleAt(5) or below DoubleAt(13).
 */
using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class RatioRule : IItemRule
{
    public IList<LabeledSample> Match(C13CacheState a)
    {
        List<LabeledSample> errors = new List<LabeledSample>();

        bool isNumberPresent = a.GetEntries().ContainsKey("Parallel");
        if (!isNumberPresent)
            return errors;

        // Only the exact text "1" passes, so values such as "true" or " 1" return early.
        if (a.GetEntries()["Parallel"] != "1")
            return errors;

        bool isCostPresented = a.GetEntries().ContainsKey("EstimateIO");
        if (!isCostPresented)
            return errors;
        isCostPresented = a.GetEntries().ContainsKey("EstimateCPU");
        if (!isCostPresented)
            return errors;
        isCostPresented = a.GetEntries().ContainsKey("AvgRowSize");
        if (!isCostPresented)
            return errors;

        var estimateIO = Convert.ToDouble(a.GetEntries()["EstimateIO"],
            System.Globalization.CultureInfo.CurrentCulture);
        var estimateCPU = Convert.ToDouble(a.GetEntries()["EstimateCPU"],
            System.Globalization.CultureInfo.CurrentCulture);
        var avgRowSize = Convert.ToDouble(a.GetEntries()["AvgRowSize"],
            System.Globalization.CultureInfo.CurrentCulture);
        // Example: IO 0.5, CPU 0.1 and row size 10 give 0.5 / 1.0 = 0.5. A zero IO over a zero
        // denominator gives NaN, which fails both comparisons and is never reported.
        double planCostValue = estimateIO / (estimateCPU * avgRowSize);
        if (planCostValue > TableAccessor.DoubleAt(5) || planCostValue < TableAccessor.DoubleAt(13))
        {
            LabeledSample error = new LabeledSample();
            error.SetWeight(TableAccessor.DoubleAt(16));
            error.SetLabel(StringTable.fh(8164));
            error.SetCode(StaticData.AdvisorSolutionParallelismCost + System.Environment.NewLine + StringTable.fh(7832));
            errors.Add(error);
        }
        return errors;
    }
}
