/*
 * Warns once when a cached compile-memory metric exceeds EPACustomSettings.MaxCompileMemory, and
 * puts that limit in the warning text; a missing metric yields an empty list.
 */
using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class C12CompileMemoryRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache pageCache)
    {
        var returnWarnings = new List<Item>();

        // Quit if the metric is missing
        if (!pageCache.GetPages().ContainsKey(StringTable.fi(30098)))
        {
            return returnWarnings;
        }

        // The test is strictly greater, so a value equal to the limit raises nothing, and
        // non-integer text such as a decimal makes Convert.ToInt32 throw.
        if (Convert.ToInt32(pageCache.GetPages()[StringTable.fi(30098)]) > EPACustomSettings.Instance().MaxCompileMemory)
        {
            var warning = new Item();
            warning.SetScore(ConstantLookup.GetDouble(16));
            warning.SetText(StringTable.fi(30112) + EPACustomSettings.Instance().MaxCompileMemory.ToString() + StringTable.fi(30041));
            warning.SetLabel(StringTable.fi(30079));
            returnWarnings.Add(warning);
        }

        return returnWarnings;
    }
}
