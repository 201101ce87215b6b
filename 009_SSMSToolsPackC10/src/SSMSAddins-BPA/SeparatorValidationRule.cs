/*
 * Parses a settings string of name and flag pairs and builds one combined message from them. The
 * name at 4923 produces a message when its flag is true, and every other name produces a message
 * when its flag is false. All messages go into a single summary row, and an empty list is returned
 * when none arise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class SeparatorValidationRule : AnalysisRuleBase
{
    public IList<SummaryRow> GetSeparatorIssues(PageStore store)
    {
        List<SummaryRow> issues = new List<SummaryRow>();
        var values = store.GetPages();

        if (!values.ContainsKey(StringLookup.fg(4805)))
            return issues;

        string settings = values[StringLookup.fg(4805)].Replace(StringLookup.fg(4921), "");
        // Entries are split on the current culture's list separator, and empty entries are
        // dropped, so a trailing separator adds nothing.
        string[] entries = settings.Split(new string[] { CultureInfo.CurrentCulture.TextInfo.ListSeparator }, StringSplitOptions.RemoveEmptyEntries);
        string message = "";

        foreach (string entry in entries)
        {
            string[] fields = entry.Split((char)ResourceTables.IntAt(235));
            // An entry with no second field throws IndexOutOfRangeException, and a flag other than
            // true or false throws FormatException.
            bool isSet = Convert.ToBoolean(fields[1]);

            if (fields[0] == StringLookup.fg(4923) && isSet)
            {
                message += StringLookup.fg(4908);
            }

            if (fields[0] != StringLookup.fg(4923) && !isSet)
            {
                message += string.Format(StringLookup.fg(4967), fields[0]);
            }
        }

        if (message != "")
        {
            SummaryRow row = new SummaryRow();
            row.SetAmount(ResourceTables.DoubleAt(11));
            row.SetText(message);
            row.SetDetail(StringLookup.fg(5041));
            issues.Add(row);
        }

        return issues;
    }
}
