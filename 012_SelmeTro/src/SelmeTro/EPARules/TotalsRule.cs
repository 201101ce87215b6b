/*
 * Sums every "Total" entry value across all plans and emits one warning when the sum exceeds 30.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class TotalsRule : BatchGrouper
{
    public IList<ClientProfile> Evaluate(IList<SettingsStore> executionPlans)
    {
        double totalWait = executionPlans
            .SelectMany(x => x.GetEntries())
            .Where(x => x.Key == "Total")
            .Select(x => Convert.ToDouble(x.Value))
            .Sum();

        var warnings = new List<ClientProfile>();
        if (totalWait > 30)
        {
            var warning = new ClientProfile();
            warning.SetScale(EmbeddedDataReader.GetDouble(7));
            // The sum is multiplied by 1000 and shown without decimals using current-culture
            // grouping, so a total of 31.5 reads "31,500 MS Waits".
            warning.SetLabel((totalWait * 1000).ToString("N0") + " MS Waits" + Environment.NewLine + "Upgrade to Prem to see what caused DTA's and why");
            warning.SetHost("Critical Deficit");
            warnings.Add(warning);
        }

        return warnings;
    }
}
