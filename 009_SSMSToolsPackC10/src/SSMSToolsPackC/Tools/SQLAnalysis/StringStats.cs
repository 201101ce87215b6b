/*
 * Computes statistics over a list of strings: the case-insensitive alphabetical first and last
 * strings, how often each string occurs, the shortest and longest lengths with their positions,
 * and the mean and median lengths. A single loop gathers most values, and the median comes from a
 * separate sorted list of lengths.
 */
using PostSharp.Aspects;
using System;
using System.Collections.Generic;
using System.Linq;

public class TextStatistics
{
    public MemoryUsage Analyze(IList<string> strings, long serverSideListCount)
    {
        Report retVal = new Report();
        Tally<string> tally = retVal;
        MemoryUsage usageSummary = retVal;
        retVal.Capacity = serverSideListCount;

        tally.Primary = "";
        tally.Secondary = "";

        // An empty list returns before Used and the remaining statistics are set.
        if (strings.Count == 0)
            return retVal;

        retVal.Used = strings.Count;

        tally.Primary = strings[0];
        tally.Secondary = strings[0];

        // Int64.MaxValue makes the first string's length always win, and the strict less-than
        // keeps the earliest of equally short strings.
        retVal.Counts = new KeyValuePair<long, long>(-1, Int64.MaxValue);
        retVal.Secondary = new KeyValuePair<long, long>(-1, -1);


        for (int index = 0; index < strings.Count; ++index)
        {
            var s = strings[index];
            if (String.Compare(s, tally.Primary, StringComparison.CurrentCultureIgnoreCase) < 0)
                tally.Primary = s;

            if (String.Compare(s, tally.Secondary, StringComparison.CurrentCultureIgnoreCase) > 0)
                tally.Secondary = s;


            if (!tally.Counts.ContainsKey(s))
                tally.Counts.Add(s, 0);
            long usage = tally.Counts[s];
            tally.Counts[s] = usage + 1;

            if (s.Length < retVal.Counts.Value)
                retVal.Counts = new KeyValuePair<long, long>(index + 1, s.Length);
            if (s.Length > retVal.Secondary.Value)
                retVal.Secondary = new KeyValuePair<long, long>(index + 1, s.Length);
            retVal.Reserved += s.Length;
        }
        // For lengths 2, 4 and 9, this gives 15 / 3 = 5.0.
        retVal.Reserved = retVal.Reserved / (strings.Count * 1.0);
        usageSummary.Reserved = tally.Counts.Count;

        var sizes = strings.Select(s => s.Length).OrderBy(s => s).ToList();
        var count = sizes.Count;
        bool isEven = count % 2 == 0;
        // For lengths 2, 4 and 9, this takes sizes[1] = 4. For lengths 2, 4, 6 and 9, it averages
        // sizes[1] and sizes[2] to get 5.0.
        retVal.Offset = isEven
            ? (sizes[(count / 2) - 1] + sizes[count / 2]) / 2.0
            : sizes[Math.Max(0, ((count + 1) / 2) - 1)];
        return retVal;
    }
}
