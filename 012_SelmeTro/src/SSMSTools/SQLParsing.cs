/*
 * Builds a summary of a list of comparable values: the smallest and largest item, a count per
 * distinct item, the list size and a caller-supplied step. HistogramBuilder fills a
 * TemporalFormatter, and that formatter picks a format string from T when it is created. Dates and
 * offsets are printed with that format when keys are exported or described.
 */
using System;
using System.Collections.Generic;

[PostSharp.Patterns.Diagnostics.Log()]
public class TemporalFormatter<T> : FrequencyTable<T>
{
    public new string Min { get; private set; }

    /// <summary>
    /// The string is chosen once from T; any other T gets an empty string, which makes FormatKey
    /// fall back to the base formatting.
    /// </summary>
    public TemporalFormatter()
    {
        if (typeof(T) == typeof(DateTime))
        {
            this.Min = "yyyy-MM-dd HH:mm:ss";
        }
        else if (typeof(T) == typeof(DateTimeOffset))
        {
            this.Min = "yyyy-MM-dd HH:mm:ss.FFFFFF zzz";
        }
        else if (typeof(T) == typeof(TimeSpan))
        {
            this.Min = "HH:mm:ss";
        }
        else
        {
            this.Min = "";
        }
    }

    [PostSharp.Patterns.Diagnostics.Log()]
    public override Dictionary<string, object> ToDictionary()
    {
        return new Dictionary<string, object> {
            { "Step", base.Max},
            { "Format", base.Min},
            { "Relevance", Range},
            { "Next_dist", Offset + Math.Sign(Range)},
            { "Min", FormatKey(Primary)},
            { "Max", FormatKey(Secondary)},
        };
    }

    [PostSharp.Patterns.Diagnostics.Log()]
    public override string Describe()
    {
        return base.Describe() + GetPrintPostFix();
    }

    [PostSharp.Patterns.Diagnostics.Log()]
    public override string FormatKey(T value)
    {
        // TimeSpan is excluded even though it has a format string, so TimeSpan keys also go
        // through base.FormatKey.
        if (this.Min != "" &&
            (value is IFormattable) &&
            !(value is TimeSpan))
        {
           return (value as IFormattable).ToString(this.Min, System.Globalization.CultureInfo.InvariantCulture);
        }

        return base.FormatKey(value);
    }
}

[PostSharp.Patterns.Diagnostics.Log()]
public class HistogramBuilder<T>
{
    public Bounds Build(IList<T> items, long step)
    {
        var detector = new TemporalFormatter<T>();
        detector.Max = step;

        if (items.Count == 0)
        {
            return detector;
        }

        ((Bounds)detector).Min = items.Count;
        detector.Secondary = items[0];
        detector.Primary = items[0];

        // For the list [3, 1, 3], Primary ends at 1, Secondary at 3, and Counts becomes {3: 2, 1:
        // 1}.
        foreach (var item in items)
        {
            if (Comparer<T>.Default.Compare(item, detector.Primary) < 0) {detector.Primary = item;}

            if (Comparer<T>.Default.Compare(item, detector.Secondary) > 0) {detector.Secondary = item;}

            if (!detector.Counts.ContainsKey(item)) { detector.Counts.Add(item, 0); }
            detector.Counts[item]++;
        }

        // Offset holds the number of distinct items, which is 2 in the example above.
        detector.Offset = detector.Counts.Count;

        return detector;
    }
}
