/*
 * Returns a single profile only when a stored entry is present and converts to false. A missing
 * entry or a true value yields an empty list.
 */
using System;
using System.Collections.Generic;
internal sealed class DisabledFlagRule : ItemExpander
{
    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        var results = new List<ClientProfile>();

        if (store.GetEntries().ContainsKey(StringLookup.fh(20045)) == false)
        {
            return results;
        }

        // Convert.ToBoolean accepts "true" or "false" in any case, returns false for null, and
        // throws FormatException on any other text.
        if (Convert.ToBoolean(store.GetEntries()[StringLookup.fh(20045)]) == true)
        {
            return results;
        }

        var profile = new ClientProfile();
        profile.SetScale(EmbeddedDataReader.GetDouble(14));
        profile.SetLabel(StringLookup.fh(20052));
        profile.SetHost(StringLookup.fh(20024));
        results.Add(profile);


        return results;
    }
}
