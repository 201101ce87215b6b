/*
 * Reads two numeric entries from the store, parses both as decimals with the same embedded number
 * style and the current culture, and returns a one-item list when the first value falls outside a
 * band around the second. Otherwise the list is empty. The band's half-width is the configured
 * setting divided by an embedded integer, applied as a fraction of the second value.
 */
using SSMSToolsPackFeatures.SqlEPA;
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class ActualEstimateDeviationRule : ItemExpander
{

    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        var results = new List<ClientProfile>();

        // If either entry is missing, an empty list is returned before any parsing, so a
        // half-filled store never throws here.
        if ((store.GetEntries().ContainsKey(StringLookup.fh(19483)) == false || store.GetEntries().ContainsKey(StringLookup.fh(20454)) == false))
        {
            return results;
        }

        var actual = decimal.Parse(store.GetEntries()[StringLookup.fh(19483)], (NumberStyles)EmbeddedDataReader.GetInt(117), CultureInfo.CurrentCulture);
        var estimated = decimal.Parse(store.GetEntries()[StringLookup.fh(20454)], (NumberStyles)EmbeddedDataReader.GetInt(117), CultureInfo.CurrentCulture);
        // Example: if tolerance works out to 0.25 and estimated is 200, actual values from 150 to
        // 250 pass and 260 is flagged. An estimated value of zero shrinks the band to zero, so any
        // nonzero actual is flagged.
        var tolerance = Convert.ToDecimal(EPACustomSettings.Instance().DiffBetweenActualAndEstimatedForAnyOperator) / new decimal(EmbeddedDataReader.GetInt(66));

        if ((actual < (estimated * (1 - tolerance))) || (actual > (estimated * (1 + tolerance))))
        {
            var profile = new ClientProfile();
            profile.SetScale(EmbeddedDataReader.GetDouble(12));
            // The setting is joined into the format text itself, and actual and estimated fill
            // that text's placeholders.
            profile.SetLabel(string.Format(
                StringLookup.fh(20467) + EPACustomSettings.Instance().DiffBetweenActualAndEstimatedForAnyOperator.ToString(StringLookup.fh(20409)) + StringLookup.fh(20352),
                actual,
                estimated));
            profile.SetHost($"{StringLookup.fh(20264)}{Environment.NewLine}{StringLookup.fh(20251)}");
            results.Add(profile);
        }

        return results;
    }
}
