/*
 * Decides whether a row count exceeds the configured HighNumberOfRows and, if it does, returns one
 * profile naming that limit. After a required gating entry is found, a direct count entry takes
 * priority. Without it, two other entries are multiplied and their product is compared instead.
 * The do/while(false) block runs exactly once, and every break or continue inside it jumps to the
 * found check below.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;
internal sealed class HighRowCountRule : ItemExpander
{

    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        var results = new List<ClientProfile>();

        // If this gating entry is absent, no other entry is examined.
        if (store.GetEntries().ContainsKey(StringLookup.fh(19336)) == false)
        {
            return results;
        }

        var found = false;
        do
        {
            // When the direct entry exists, its value alone decides the outcome, even if it is
            // under the limit, and the product path is skipped.
            if (store.GetEntries().ContainsKey(StringLookup.fh(19347)))
            {
                if (Convert.ToDouble(store.GetEntries()[StringLookup.fh(19347)], CultureInfo.CurrentCulture) > EPACustomSettings.Instance().HighNumberOfRows)
                {
                    found = true;
                }
                break;
            }

            if (store.GetEntries().ContainsKey(StringLookup.fh(19358)) == false)
            {
                break;
            }

            if (store.GetEntries().ContainsKey(StringLookup.fh(19307)) == false)
            {
                break;
            }

            var table = Convert.ToDouble(store.GetEntries()[StringLookup.fh(19358)], CultureInfo.CurrentCulture);
            var forEachLoop = Convert.ToDouble(store.GetEntries()[StringLookup.fh(19307)], CultureInfo.CurrentCulture);
            // Example: with a limit of 10000, 500 times 30 gives 15000 and is flagged, while 500
            // times 20 gives exactly 10000 and is not. Here continue goes to the false loop
            // condition, so found stays unset.
            if (table * forEachLoop <= EPACustomSettings.Instance().HighNumberOfRows)
            {
                continue;
            }

            found = true;
        } while (false);

        if (found)
        {
            var profile = new ClientProfile();
            profile.SetScale(EmbeddedDataReader.GetDouble(16));
            profile.SetLabel(
                StringLookup.fh(19326) +
                EPACustomSettings.Instance().HighNumberOfRows.ToString() + StringLookup.fh(19287));
            profile.SetHost(StringLookup.fh(19236));
            results.Add(profile);
        }

        return results;
    }
}
