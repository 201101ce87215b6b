/*
 * Flags a query whose row count exceeds the configured HighNumberOfRows setting, and returns at
 * most one warning. The row count comes from a direct metric when one is present, and otherwise
 * from the product of two other metrics. The first key checked is only a presence gate, and its
 * value is never read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class EstimatedRowsRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache pageCache)
    {
        var returnWarnings = new List<Item>();

        // Quit if the metric is missing
        if (!pageCache.GetPages().ContainsKey(StringTable.fi(30459)))
        {
            return returnWarnings;
        }

        // The flag starts from one lookup constant and is reassigned from another only when the
        // threshold is passed, so if neither row source exists it keeps its starting value.
        bool tooManyRows = ConstantLookup.GetInt(0) != 0;

        if (pageCache.GetPages().ContainsKey(StringTable.fi(30348)))
        {
            if (Convert.ToDouble(pageCache.GetPages()[StringTable.fi(30348)], CultureInfo.CurrentCulture) > EPACustomSettings.Instance().HighNumberOfRows)
            {
                tooManyRows = ConstantLookup.GetInt(1) != 0;
            }
        }
        else if (pageCache.GetPages().ContainsKey(StringTable.fi(30353)) && pageCache.GetPages().ContainsKey(StringTable.fi(30372)))
        {
            // Example: 1000 outer rows by 500 inner rows gives 500000, which is compared strictly
            // against the setting.
            double outerRows = Convert.ToDouble(pageCache.GetPages()[StringTable.fi(30353)], CultureInfo.CurrentCulture);
            double innerRows = Convert.ToDouble(pageCache.GetPages()[StringTable.fi(30372)], CultureInfo.CurrentCulture);
            if (outerRows * innerRows > EPACustomSettings.Instance().HighNumberOfRows)
            {
                tooManyRows = ConstantLookup.GetInt(1) != 0;
            }
        }

        if (tooManyRows)
        {
            var warning = new Item();
            warning.SetScore(ConstantLookup.GetDouble(16));
            warning.SetText(StringTable.fi(30385) + EPACustomSettings.Instance().HighNumberOfRows.ToString() + StringTable.fi(30280));
            warning.SetLabel(StringTable.fi(30303));
            returnWarnings.Add(warning);
        }

        return returnWarnings;
    }
}
