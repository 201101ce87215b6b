/*
 * Reports a ratio that falls outside a band of bounds taken from the resource tables.
 * GetRatioIssues reads the store's key/value pages and returns an empty list unless the marker key
 * 4316 holds the expected value and all three numeric keys exist. It then divides the first number
 * by the product of the other two and adds one summary row when the result is out of range.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class RatioValidationRule : AnalysisRuleBase
{
    public IList<SummaryRow> GetRatioIssues(PageStore store)
    {
        List<SummaryRow> issues = new List<SummaryRow>();
        var values = store.GetPages();

        if (!values.ContainsKey(StringLookup.fg(4316)))
            return issues;

        if (values[StringLookup.fg(4316)] != StringLookup.fg(4297))
            return issues;

        if (!values.ContainsKey(StringLookup.fg(4300))
            || !values.ContainsKey(StringLookup.fg(4409))
            || !values.ContainsKey(StringLookup.fg(4388)))
            return issues;

        // Parsing uses the current culture, so the decimal separator in stored values must match
        // the machine's settings.
        double numerator = Convert.ToDouble(values[StringLookup.fg(4300)], CultureInfo.CurrentCulture);
        double firstFactor = Convert.ToDouble(values[StringLookup.fg(4409)], CultureInfo.CurrentCulture);
        double secondFactor = Convert.ToDouble(values[StringLookup.fg(4388)], CultureInfo.CurrentCulture);
        // For example, 100 / (5 * 4) gives 5. A zero product yields infinity, which exceeds the
        // upper bound, or NaN, which fails both comparisons and adds no row.
        double ratio = numerator / (firstFactor * secondFactor);

        if (ratio > ResourceTables.DoubleAt(2) || ratio < ResourceTables.DoubleAt(12))
        {
            SummaryRow row = new SummaryRow();
            row.SetAmount(ResourceTables.DoubleAt(15));
            row.SetText(StringLookup.fg(4377));
            row.SetDetail(StringLookup.fg(4509) + Environment.NewLine + StringLookup.fg(4589));
            issues.Add(row);
        }

        return issues;
    }
}
