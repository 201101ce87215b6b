/*
 * Computes summary statistics for a list of strings in one pass and returns them in a
 * RangeSettings. The loop tracks the case-insensitive smallest and largest string, a count per
 * value, the shortest and longest string by length and by word count, and running totals.
 * Afterwards the totals become averages, and sorted copies yield the median length and word count.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using PostSharp;
using PostSharp.Aspects;
using System.Linq;

/// <summary>
/// Histogram class for data collection
/// </summary>
[Log(AttributeExclude = true)]
[CodeQualityIgnore]
public class StringSummarizer
{
    /// <summary>
    /// Get a histogram
    /// </summary>
    /// <param name="source">source collection</param>
    public MemoryUsage SummarizeStrings(IList<string> source, Int64 bucketCount)
    {

        var toReturn = new RangeSettings() { Capacity = bucketCount, Primary = String.Empty, Secondary = String.Empty };
        string[] words;
        string value = String.Empty;
        int i;

        // An empty list returns early with only Capacity and the empty-string bounds set, before
        // any median indexing.
        if (source.Count == 0)
        {
            return toReturn;
        }
      
        toReturn.Used = source.Count;
        toReturn.Primary = source[0];
        toReturn.Secondary = source[0];
        // LastRange and SecondRange start at long.MaxValue and ThirdRange and FirstRange at -1, so
        // the first element always replaces all four; each pair holds a 1-based position and a
        // length or word count.
        toReturn.LastRange = new KeyValuePair<long, long>(-1, long.MaxValue);
        toReturn.ThirdRange = new KeyValuePair<long, long>(-1, -1);
        toReturn.SecondRange = new KeyValuePair<long, long>(-1, long.MaxValue);
        toReturn.FirstRange = new KeyValuePair<long, long>(-1, -1);
        var wordsCount = new List<int>();
        
        //collect statistics
        for (i = 0; i < source.Count; ++i)
        {
            value = source[i];
            if (String.Compare(value, toReturn.Primary, true) < 0)
            {
                toReturn.Primary = value;
            }
            if (String.Compare(value, toReturn.Secondary, true) > 0)
            {
                toReturn.Secondary = value;
            }
            if (!toReturn.Counts.ContainsKey(value))
            {
                toReturn.Counts.Add(value, 0);
            }
            ++toReturn.Counts[value];
            // Strict comparisons keep the earliest position on ties, e.g. lengths 3, 1, 1 leave
            // LastRange at (2, 1).
            if (value.Length < toReturn.LastRange.Value)
            {
                toReturn.LastRange = new KeyValuePair<long, long>(i + 1, value.Length);
            }
            if (value.Length > toReturn.ThirdRange.Value)
            {
                toReturn.ThirdRange = new KeyValuePair<long, long>(i + 1, value.Length);
            }
            toReturn.Scale = toReturn.Scale + value.Length;
            // A null separator splits on whitespace, and dropping empty entries makes an empty or
            // all-blank string count as zero words.
            words = value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < toReturn.SecondRange.Value)
            {
                toReturn.SecondRange = new KeyValuePair<long, long>(i + 1, words.Length);
            }
            if (words.Length > toReturn.FirstRange.Value)
            {
                toReturn.FirstRange = new KeyValuePair<long, long>(i + 1, words.Length);
            }
            wordsCount.Add(words.Length);
            toReturn.Tolerance = toReturn.Tolerance + words.Length;
        }

        //calculate sums and averages etc
        double sourceCount = source.Count * 1.0;
        toReturn.Reserved = toReturn.Counts.Count;
        // Scale and Tolerance held totals of lengths and words; dividing by the element count
        // turns them into averages.
        toReturn.Scale = toReturn.Scale / sourceCount;
        toReturn.Tolerance = toReturn.Tolerance / sourceCount;

        //calculate percentiles
        var col = source.Select(x => x.Length).OrderBy(x => x).ToList();
        var count = col.Count;
        // For sorted lengths 2, 5, 7 the middle entry col[1] gives 5; for 2, 5, 7, 9 the two
        // middle values average to 6.
        toReturn.Offset = (count % 2 > 0) ? col[(count + 1) / 2 - 1] : (col[(count / 2 - 1)] + col[(count / 2)]) / 2D;

        var colQuery = wordsCount.OrderBy(x => x).ToList();
        count = colQuery.Count;
        toReturn.Threshold = (count % 2 > 0) ? colQuery[(count + 1) / 2 - 1] : (colQuery[(count / 2 - 1)] + colQuery[(count / 2)]) / 2D;

        return toReturn;
    }

}
