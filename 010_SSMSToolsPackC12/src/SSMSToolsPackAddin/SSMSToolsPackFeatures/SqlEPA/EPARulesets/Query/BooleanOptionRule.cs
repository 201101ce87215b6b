/*
 * Turns one cached boolean metric into at most one warning: a missing metric gives an empty list,
 * and a true value gives a single scored, labelled item.
 */
using System;
using System.Collections.Generic;

internal sealed class BooleanOptionRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache pageCache)
    {
        var returnWarnings = new List<Item>();

        // Quit if the metric is missing
        if (!pageCache.GetPages().ContainsKey(StringTable.fi(30489)))
        {
            return returnWarnings;
        }

        // Convert.ToBoolean accepts "True" or "False" in any case, and any other text throws
        // FormatException.
        if (Convert.ToBoolean(pageCache.GetPages()[StringTable.fi(30489)]))
        {
            var warning = new Item();
            warning.SetScore(ConstantLookup.GetDouble(0));
            warning.SetText(StringTable.fi(30498));
            warning.SetLabel(StringTable.fi(28826));
            returnWarnings.Add(warning);
        }

        return returnWarnings;
    }
}
