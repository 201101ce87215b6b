/*
 * Produces one profile, with its own scale index and texts, when its stored entry converts to
 * false. A missing entry or a true value gives an empty list.
 */
using System;
using System.Collections.Generic;
internal sealed class DisabledOptionRule : ItemExpander
{
    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        var results = new List<ClientProfile>();

        if (store.GetEntries().ContainsKey(StringLookup.fh(21990)) == false)
        {
            return results;
        }

        // A null value converts to false and so produces a profile, while text that cannot be
        // parsed throws instead.
        if (Convert.ToBoolean(store.GetEntries()[StringLookup.fh(21990)]) == true)
        {
            return results;
        }

        var profile = new ClientProfile();
        profile.SetScale(EmbeddedDataReader.GetDouble(0));
        profile.SetLabel(StringLookup.fh(22001));
        profile.SetHost(StringLookup.fh(21865));
        results.Add(profile);


        return results;
    }
}
