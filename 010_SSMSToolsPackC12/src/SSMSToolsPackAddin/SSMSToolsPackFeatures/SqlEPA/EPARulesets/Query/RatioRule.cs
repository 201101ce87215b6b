/*
 * Checks that one metric divided by the product of two others stays inside a band set by two
 * lookup constants, and warns once when it falls outside. Each failed precondition (gate key
 * missing, gate value different, or any operand missing) returns an empty list before any parsing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class C12RatioRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache pageCache)
    {
        var returnWarnings = new List<Item>();

        // Quit if the metric is missing
        if (!pageCache.GetPages().ContainsKey(StringTable.fi(28969)))
        {
            return returnWarnings;
        }

        if (pageCache.GetPages()[StringTable.fi(28969)] != StringTable.fi(28978))
        {
            return returnWarnings;
        }

        if (!pageCache.GetPages().ContainsKey(StringTable.fi(28985))
            || !pageCache.GetPages().ContainsKey(StringTable.fi(29378))
            || !pageCache.GetPages().ContainsKey(StringTable.fi(29393)))
        {
            return returnWarnings;
        }

        double numerator = Convert.ToDouble(pageCache.GetPages()[StringTable.fi(28985)], CultureInfo.CurrentCulture);
        double firstFactor = Convert.ToDouble(pageCache.GetPages()[StringTable.fi(29378)], CultureInfo.CurrentCulture);
        double secondFactor = Convert.ToDouble(pageCache.GetPages()[StringTable.fi(29393)], CultureInfo.CurrentCulture);
        // Example: 50 over 10 times 2 gives 2.5. A zero product yields infinity or NaN, and NaN
        // fails both comparisons below, so 0/0 gives no warning.
        double ratio = numerator / (firstFactor * secondFactor);

        if (ratio > ConstantLookup.GetDouble(5) || ratio < ConstantLookup.GetDouble(13))
        {
            var warning = new Item();
            warning.SetScore(ConstantLookup.GetDouble(16));
            warning.SetText(StringTable.fi(29410));
            // The label spans two lines joined by Environment.NewLine.
            warning.SetLabel(StringTable.fi(29294) + Environment.NewLine + StringTable.fi(29214));
            returnWarnings.Add(warning);
        }

        return returnWarnings;
    }
}
