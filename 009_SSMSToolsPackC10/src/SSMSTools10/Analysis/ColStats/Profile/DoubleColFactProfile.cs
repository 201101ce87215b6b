/*
 * Profiles a list of doubles by sorting it once and walking it once, filling a MeasuredValue
 * returned as MemoryUsage with count, extremes, per-value frequencies, distinct count, median and
 * two standard deviations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

public class DoubleSummarizer {
    [Log]
    public MemoryUsage SummarizeDoubles(IList<Double> list, Int64 nTotal) {
        var sum_diff_square = 0.0;
        var num = 0;
        var last_value = 0.0;

        var res = new MeasuredValue {
            Capacity = nTotal
        };
        // An empty list comes back with only Capacity set.
        if (list.Count == 0) {
            return res;
        }
        var tally = (Tally<Double>) res;
        var i = 0;

        var sortedList = list.OrderBy(x => x).ToList();
        var sortedListCount = sortedList.Count;
        var is_odd_count = sortedListCount % 2 != 0;

        res.Used = list.Count;
        tally.Primary = sortedList[0];
        tally.Secondary = sortedList[sortedListCount - 1];

        while (i < sortedListCount) {
            var val = sortedList[i];
            res.Secondary += val;

            if (!tally.Counts.ContainsKey(val)) {
                tally.Counts.Add(val, 0);
            }
            tally.Counts[val]++;

            num++;

            // Welford's running mean and squared-deviation sum: for 2 then 4, the mean goes 2, 3
            // and the sum goes 0, 2.
            var new_last_value = last_value + (val - last_value)/num;

            sum_diff_square += (val - last_value)*(val - new_last_value);

            last_value = new_last_value;

            i++;
        }

        ((MemoryUsage) res).Reserved = tally.Counts.Count;

        // Median is taken from the sorted list: 5 values take index 2, and 4 values average
        // indexes 1 and 2.
        res.Counts = is_odd_count
            ? sortedList[Math.Max((sortedListCount + 1)/2 - 1, 0)]
            : (sortedList[sortedListCount/2 - 1] + sortedList[sortedListCount/2])/2;

        // Divides by n-1 here and by n below, so for 2 and 4 these give about 1.414 and 1.
        res.Offset = Math.Sqrt(sum_diff_square/(num - 1));
        res.Tertiary = Math.Sqrt(sum_diff_square/num);

        return res;
    }
}
