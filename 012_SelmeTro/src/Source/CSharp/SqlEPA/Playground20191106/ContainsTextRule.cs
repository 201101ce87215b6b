/*
 * Returns one profile when a stored entry contains a fixed substring. If the entry is missing or
 * does not contain that substring, the list is empty.
 */
using System;
using System.Linq;
using System.Collections.Generic;
internal sealed class ContainsTextRule : ItemExpander
{
    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        var results = new List<ClientProfile>();

        if (store.GetEntries().ContainsKey(StringLookup.fh(18854)) == false)
        {
            return results;
        }

        // string.Contains compares ordinally, so the match is case-sensitive.
        if (store.GetEntries()[StringLookup.fh(18854)].Contains(StringLookup.fh(18864)) == false)
        {
            return results;
        }

        var profile = new ClientProfile();
        profile.SetScale(EmbeddedDataReader.GetDouble(15));
        profile.SetLabel(StringLookup.fh(18817));
        profile.SetHost(StringLookup.fh(18714));
        results.Add(profile);


        return results;
    }
}
