/*
 * Finds plans with entries that IsRangeEntry accepts, then reports every other plan whose revision
 * lies strictly between the lowest and highest accepted revision, appending each as "revision:
 * name" to a single warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class ItemRangeRule : BatchGrouper
{
    public IList<ClientProfile> Evaluate(IList<SettingsStore> executionPlans)
    {
        bool isInitialized = false;
        var warnings = new List<ClientProfile>();

        // The query is deferred and reruns on each Count, Min, Max and Except; a plan appears once
        // per accepted entry.
        IEnumerable<SettingsStore> items = executionPlans
            .SelectMany(x => x.GetEntries(), (x, y) => new { x = x, y = y })
            .Where(x => IsRangeEntry(x.x, x.y, isInitialized))
            .Select(x => x.x);

        if (items.Count() == 0) return warnings;

        // Bounds are exclusive and Except removes accepted plans and duplicates, so accepted
        // revisions 2 and 5 report plans at 3 and 4.
        var plansInRange = executionPlans
            .Where(x => x.GetRevision() > items.Min(y => y.GetRevision()) && x.GetRevision() < items.Max(y => y.GetRevision()))
            .Except(items);

        if (plansInRange.Count() == 0) return warnings;

        var warning = new ClientProfile();
        warning.SetScale(EmbeddedDataReader.GetDouble(10));
        warning.SetHost("Statements Between Flagged Statements");
        warning.SetLabel("<strong>These statements lie between flagged statements:</strong>");
        foreach (SettingsStore plan in plansInRange)
        {
            warning.SetLabel(warning.GetLabel() + Environment.NewLine + plan.GetRevision().ToString() + ": " + plan.GetName());
        }
        warnings.Add(warning);

        return warnings;
    }
}
