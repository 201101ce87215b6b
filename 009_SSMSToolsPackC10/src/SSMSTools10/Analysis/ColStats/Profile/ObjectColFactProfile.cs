/*
 * Summarizes a list of arbitrary objects, with the default comparer choosing the smallest into
 * Primary and the largest into Secondary while Counts tallies each object.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

public class ObjectSummarizer {
    [Log]
    public MemoryUsage SummarizeObjects(IList<Object> list, Int64 nTotal) {
        var res = new ObjectSummary {
            Capacity = nTotal,
            Primary = "",
            Secondary = ""
        };
        // For an empty list, Primary and Secondary stay empty strings.
        if (list.Count == 0) {
            return res;
        }

        res.Used = list.Count;
        // Seeding both ends with the first item lets the loop treat every element alike.
        res.Primary = list[0];
        res.Secondary = list[0];

        foreach (var obj in list) {
            if (Comparer<Object>.Default.Compare(obj, res.Primary) < 0) {
                res.Primary = obj;
            }
            if (Comparer<Object>.Default.Compare(obj, res.Secondary) > 0) {
                res.Secondary = obj;
            }

            if (!res.Counts.ContainsKey(obj)) {
                res.Counts.Add(obj, 0);
            }
            res.Counts[obj]++;
        }

        return res;
    }
}

/// <summary>
/// Describe appends the frequency dictionary text to the base description.
/// </summary>
public class ObjectSummary: Tally<Object> {
    [Log]
    public override string Describe() {
        return base.Describe() + GetDictStr();
    }
}
