using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Statistics of one results column with a count per distinct value: the smallest (<see cref="Primary"/>) and
/// largest (<see cref="Secondary"/>) value, and the counts. The document statistics read the base counters under
/// their own names (ParseCursor, LinesOfCode, CommentCount, ExecuteCount); the counts' text is read under five names.
/// </summary>
public class FrequencyTable<T> : Bounds
{
    public T Primary { get; set; }

    public T Secondary { get; set; }

    public Dictionary<T, long> Counts { get; set; } = new Dictionary<T, long>();

    public long ParseCursor => Max;

    public long LinesOfCode => Min;

    public long CommentCount => Range;

    public long ExecuteCount => Offset;

    public virtual string FormatKey(T value)
    {
        return Convert.ToString(value);
    }

    /// <summary>The most frequent values with their counts, most frequent first, one a line.</summary>
    public string GetPrintPostFix()
    {
        StringBuilder text = new StringBuilder();
        foreach (KeyValuePair<T, long> count in Counts.OrderByDescending(c => c.Value).Take(10))
        {
            text.AppendLine(string.Format("{0}: {1}", FormatKey(count.Key), count.Value));
        }
        return text.ToString();
    }

    public string j() => GetPrintPostFix();

    public string CloneHelper() => GetPrintPostFix();

    public string DescribeCounts() => GetPrintPostFix();

    public string DescribeTotals() => GetPrintPostFix();
}
