/*
 * Finds the first cache-state entry keyed "Activity.Commands.Rows" across all states and, if its
 * value equals a looked-up string, returns one weighted sample about virtual chunking with a
 * suggested action; otherwise it returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class LabelExtractor : IGroupRule
{
    /// <summary>
    /// Returns an entry when the first matching setting has the expected value.
    /// </summary>
    /// <param name="entries">Collected states to examine.</param>
    /// <returns>The resulting entries.</returns>
    public IList<LabeledSample> Match(IList<C13CacheState> entries)
    {
        // Entries are flattened in state order, so only the earliest matching key counts; null
        // means no state had it.
        string s = (
            from state in entries
            from kvp in state.GetEntries()
            where kvp.Key == "Activity.Commands.Rows"
            select kvp.Value).FirstOrDefault();

        List<LabeledSample> list = new List<LabeledSample>();

        // A missing key and any other value both give an empty list, never null.
        if (s == null || s != StringTable.fh(5588))
        {
            return list;
        }

        LabeledSample rule = new LabeledSample();
        rule.SetWeight(TableAccessor.DoubleAt(1));
        rule.SetLabel("Subscription has a task count of >= 50% of the total commands required to execute the publication" + Environment.NewLine +
            "Virtual chunking (ODSYNC) is not in use and may be a candidate for automatic virtual chunking");
        rule.SetCode("Consider updating maximum virtual chunking settings or enforce manual virtual chunking at [OPEN_SUBSCRIPTION].");
        list.Add(rule);

        return list;
    }
}
