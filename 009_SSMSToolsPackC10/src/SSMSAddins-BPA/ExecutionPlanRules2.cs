/*
 * Flags a sort whose row count exceeds MaxRowsForSort from the EPA custom settings.
 * GetMaxRowsIssues returns an empty list unless the marker key 4651 holds the expected value. It
 * then takes the row count from the first of two keys that is present, or else a default from the
 * resource tables, and adds one summary row when the count is above the limit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class MaxRowsSortRule : AnalysisRuleBase
{
    public IList<SummaryRow> GetMaxRowsIssues(PageStore store)
    {
        List<SummaryRow> issues = new List<SummaryRow>();
        var values = store.GetPages();

        if (!values.ContainsKey(StringLookup.fg(4651)))
            return issues;

        if (values[StringLookup.fg(4651)] != StringLookup.fg(4628))
            return issues;

        double rows = ResourceTables.DoubleAt(3);
        // Key 4635 takes priority, and key 4612 is read only when 4635 is missing.
        if (values.ContainsKey(StringLookup.fg(4635)))
        {
            rows = Convert.ToDouble(values[StringLookup.fg(4635)], CultureInfo.CurrentCulture);
        }
        else if (values.ContainsKey(StringLookup.fg(4612)))
        {
            rows = Convert.ToDouble(values[StringLookup.fg(4612)], CultureInfo.CurrentCulture);
        }

        if (rows > EPACustomSettings.Instance().MaxRowsForSort)
        {
            SummaryRow row = new SummaryRow();
            row.SetAmount(ResourceTables.DoubleAt(16));
            row.SetText(StringLookup.fg(4723) + EPACustomSettings.Instance().MaxRowsForSort.ToString() + StringLookup.fg(4710));
            row.SetDetail(StringLookup.fg(4765));
            issues.Add(row);
        }

        return issues;
    }
}
