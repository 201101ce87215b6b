using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class SampleBuilder : IGroupRule
{
    /// <summary>
    /// Sums the matching numeric values and returns an entry when the total is above the threshold.
    /// </summary>
    /// <param name="entries">Collected states to examine.</param>
    /// <returns>The resulting entries.</returns>
    public IList<LabeledSample> Match(IList<C13CacheState> entries)
    {
        List<LabeledSample> list = new List<LabeledSample>();

        // Every matching value in every state is added, so duplicates count. Null values add zero,
        // and text that is not numeric throws FormatException.
        double total = (
            from state in entries
            from kvp in state.GetEntries()
            where kvp.Key == StringTable.fh(5577)
            select Convert.ToDouble(kvp.Value)).Sum();

        // The total must be strictly above the threshold; a total equal to it yields nothing.
        if (total <= TableAccessor.DoubleAt(9))
        {
            return list;
        }

        LabeledSample rule = new LabeledSample();
        rule.SetWeight(TableAccessor.DoubleAt(7));
        rule.SetLabel(String.Concat
        (
            "Active filtered articles are at least ",
            (total * TableAccessor.DoubleAt(8)).ToString(StringTable.fh(4843)),
            "% of the total number of articles in the publication.",
            Environment.NewLine,
            "There may be significant filter clause contention in the snapshot generation process."
        ));
        rule.SetCode("No recommended action.");
        list.Add(rule);

        return list;
    }
}
