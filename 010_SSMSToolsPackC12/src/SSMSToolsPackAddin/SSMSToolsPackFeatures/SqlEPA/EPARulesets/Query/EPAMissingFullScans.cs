/*
 * Estimates the rows fed to a sort and warns once when the estimate exceeds MaxRowsForSort. The
 * rule applies only when a gate metric holds one exact string. The estimate comes from a direct
 * metric, or else from a base metric that a factor may scale, or else stays at a lookup default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class C12SortRowsRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache pageCache)
    {
        var returnWarnings = new List<Item>();

        // Quit if the metric is missing
        if (!pageCache.GetPages().ContainsKey(StringTable.fi(29660)))
        {
            return returnWarnings;
        }

        // This is an ordinal string inequality, so any other value, including one that differs
        // only in casing, ends the rule.
        if (pageCache.GetPages()[StringTable.fi(29660)] != StringTable.fi(29665))
        {
            return returnWarnings;
        }

        double estimatedRows = ConstantLookup.GetDouble(2);
        if (pageCache.GetPages().ContainsKey(StringTable.fi(29676)))
        {
            estimatedRows = Convert.ToDouble(pageCache.GetPages()[StringTable.fi(29676)], CultureInfo.CurrentCulture);
        }
        else if (pageCache.GetPages().ContainsKey(StringTable.fi(29681)))
        {
            estimatedRows = Convert.ToDouble(pageCache.GetPages()[StringTable.fi(29681)], CultureInfo.CurrentCulture);
            if (pageCache.GetPages().ContainsKey(StringTable.fi(29572)))
            {
                double factor = Convert.ToDouble(pageCache.GetPages()[StringTable.fi(29572)], CultureInfo.CurrentCulture);
                // The factor scales the estimate only when it is above the same constant used as
                // the default; for example, 2000 base rows with a qualifying factor of 3 give
                // 6000.
                if (factor > ConstantLookup.GetDouble(2))
                {
                    estimatedRows *= factor;
                }
            }
        }

        // Evaluate warning
        if (estimatedRows > EPACustomSettings.Instance().MaxRowsForSort)
        {
            var warning = new Item();
            warning.SetScore(ConstantLookup.GetDouble(17));
            warning.SetText(StringTable.fi(29585) + EPACustomSettings.Instance().MaxRowsForSort.ToString() + StringTable.fi(29612));
            warning.SetLabel(StringTable.fi(29563));
            returnWarnings.Add(warning);
        }

        return returnWarnings;
    }
}
