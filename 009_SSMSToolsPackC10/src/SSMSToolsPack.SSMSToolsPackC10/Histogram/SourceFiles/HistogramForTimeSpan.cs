/*
 * Collects the smallest and largest duration and a count of each distinct duration from a list of
 * TimeSpans in one pass, storing them in a TimeSpanStats along with the element count and the
 * given capacity.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp;
using PostSharp.Aspects;
using System;
using System.Collections.Generic;

[Log(AttributeExclude = true)]
[CodeQualityIgnore]
public class TimeSpanSummarizer
{

    /// <summary>
    /// Get a histogram
    /// </summary>
    /// <param name="source">source collection</param>
    public MemoryUsage SummarizeDurations(IList<TimeSpan> source, Int64 bucketCount)
    {
        TimeSpanStats hr = new TimeSpanStats() { Capacity = bucketCount };
        // An empty list returns with only Capacity set, without setting Used or the bounds.
        if (source.Count == 0)
        {
            return hr;
        }
        hr.Used = source.Count;
        hr.Primary = source[0];
        hr.Secondary = source[0];
        int i;

        ////collect statistics
        for (i = 0; i < source.Count; ++i)
        {
            var value = source[i];
            if (TimeSpan.Compare(value, hr.Primary) < 0)
            {
                hr.Primary = value;
            }
            if (TimeSpan.Compare(value, hr.Secondary) > 0)
            {
                hr.Secondary = value;
            }
            // Each value gets a zero entry on first sight so the increment below always finds its
            // key.
            if (!hr.Counts.ContainsKey(value))
            {
                hr.Counts.Add(value, 0);
            }
            ++hr.Counts[value];
        }

      
        return hr;
    }
}
