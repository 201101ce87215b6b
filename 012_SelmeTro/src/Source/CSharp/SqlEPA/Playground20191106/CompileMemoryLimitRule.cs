/*
 * Returns one profile when a stored entry, converted to an integer, exceeds the configured
 * MaxCompileMemory. If the entry is absent or its value is at or below the limit, the list is
 * empty.
 */
using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;
internal sealed class CompileMemoryLimitRule : ItemExpander
{
    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        var results = new List<ClientProfile>();

        if (store.GetEntries().ContainsKey(StringLookup.fh(18529)) == false)
        {
            return results;
        }

        // A non-numeric entry makes Convert.ToInt32 throw, so the method does not return an empty
        // list in that case.
        if (Convert.ToInt32(store.GetEntries()[StringLookup.fh(18529)]) > EPACustomSettings.Instance().MaxCompileMemory)
        {
            var profile = new ClientProfile();
            profile.SetScale(EmbeddedDataReader.GetDouble(16));
            profile.SetLabel(StringLookup.fh(18543) + EPACustomSettings.Instance().MaxCompileMemory.ToString() + StringLookup.fh(18470));
            profile.SetHost(StringLookup.fh(18436));
            results.Add(profile);
        }

        return results;
    }
}
