/*
 * Summarizes a list of execution timestamps into one result holding the caller's offset, the
 * timestamp count, the earliest and latest values and a tally per distinct timestamp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PostSharp;
using PostSharp.Aspects;

public class HistogramBuilder
{
    public MemoryUsage BuildHistogram(IList<DateTime> execDates, long offSet)
    {
        DateSummary resDtEpoch;
        resDtEpoch = new DateSummary();
        resDtEpoch.Capacity = offSet;
        // An empty list returns with only Capacity set, because execDates[0] below would throw.
        if (execDates.Count == 0)
        {
            return resDtEpoch;
        }
        resDtEpoch.Used = execDates.Count;
        // Both extremes start at the first item so every comparison has a real baseline; for 9:00,
        // 8:00, 9:00 the loop ends with Primary 8:00 and Secondary 9:00.
        resDtEpoch.Primary = execDates[0];
        resDtEpoch.Secondary = execDates[0];
        int z;
        z = 0;
        while (z < execDates.Count)
        {
            DateTime value;            
            value = execDates[z];
            if (DateTime.Compare(value, resDtEpoch.Primary) < 0)
            {
                resDtEpoch.Primary = value;
            }
            if (DateTime.Compare(value, resDtEpoch.Secondary) > 0)
            {
                resDtEpoch.Secondary = value;
            }
            // Keys are exact DateTime values, so that example tallies 9:00 twice and 8:00 once.
            if (!resDtEpoch.Counts.ContainsKey(value))
            {
                resDtEpoch.Counts.Add(value, 0);
            }
            resDtEpoch.Counts[value] = resDtEpoch.Counts[value] + 1;
            z++;
        }
        return resDtEpoch;
    }
}
