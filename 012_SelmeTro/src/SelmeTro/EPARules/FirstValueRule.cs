/*
 * Raises at most one warning, based on the first "PlanSetting" entry found across all plans in
 * list order; later entries with that key are ignored.
 */
using System.Collections.Generic;
using System.Linq;

internal sealed class FirstValueRule : BatchGrouper
{
    public IList<ClientProfile> Evaluate(IList<SettingsStore> executionPlans)
    {
        string value = executionPlans
            .SelectMany(x => x.GetEntries())
            .Where(x => x.Key == "PlanSetting")
            .Select(x => x.Value)
            .FirstOrDefault();

        var warnings = new List<ClientProfile>();
        // No matching entry (FirstOrDefault gives null) or the value "Default" yields an empty
        // list.
        if (value == null || value == "Default") return warnings;

        var warning = new ClientProfile();
        warning.SetScale(EmbeddedDataReader.GetDouble(1));
        warning.SetLabel("<strong>Upgrade to see why this plan setting matters</strong>");
        warning.SetHost("Non Default Plan Setting");
        warnings.Add(warning);

        return warnings;
    }
}
