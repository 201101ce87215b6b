/*
 * Reports one profile when a stored flag converts to true and a second entry, upper-cased, differs
 * from a fixed lookup string. A missing entry, a false flag or a matching value returns an empty
 * list.
 */
using System;
using System.Collections.Generic;
internal sealed class DisabledSettingRule : ItemExpander
{
    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        var results = new List<ClientProfile>();

        if (store.GetEntries().ContainsKey(StringLookup.fh(20214)) == false)
        {
            return results;
        }

        // Both keys are checked before either value is read, so a missing second entry never
        // reaches the upper-casing below.
        if (store.GetEntries().ContainsKey(StringLookup.fh(20222)) == false)
        {
            return results;
        }

        if (Convert.ToBoolean(store.GetEntries()[StringLookup.fh(20214)]) == false)
        {
            return results;
        }

        // ToUpper without arguments uses the current culture, so the result of this comparison can
        // depend on locale.
        if (store.GetEntries()[StringLookup.fh(20222)].ToUpper() == StringLookup.fh(20172))
        {
            return results;
        }

        var profile = new ClientProfile();
        profile.SetScale(EmbeddedDataReader.GetDouble(13));
        profile.SetLabel(StringLookup.fh(20181));
        profile.SetHost(StringLookup.fh(20110));
        results.Add(profile);


        return results;
    }
}
