/*
 * Holds four pairs of longs and four doubles, and renders them as text by appending each value,
 * formatted through a looked-up format string, to the base description, one line per value.
 */
using System;
using System.Collections.Generic;

public class RangeSettings : Tally<string>
{
    /// <summary>
    /// Each range is a pair of longs; Describe passes its Key and Value as the two format
    /// arguments.
    /// </summary>
    public KeyValuePair<long, long> FirstRange { get; set; }

    public KeyValuePair<long, long> SecondRange { get; set; }

    public KeyValuePair<long, long> ThirdRange { get; set; }

    public KeyValuePair<long, long> LastRange { get; set; }

    public double Scale { get; set; }

    public double Offset { get; set; }

    public double Tolerance { get; set; }

    public double Threshold { get; set; }

    public override string Describe()
    {
        // Order is base text, then the four doubles, then the ranges from LastRange back to
        // FirstRange; base.Describe() is joined with no separator.
        return string.Concat(new string[]
        {
            base.Describe(),
            string.Format(StringLookup.fg(45179), Scale),
            Environment.NewLine,
            string.Format(StringLookup.fg(45167), Offset),
            Environment.NewLine,
            string.Format(StringLookup.fg(45120), Tolerance),
            Environment.NewLine,
            string.Format(StringLookup.fg(45242), Threshold),
            Environment.NewLine,
            string.Format(StringLookup.fg(45205), LastRange.Key, LastRange.Value),
            Environment.NewLine,
            string.Format(StringLookup.fg(45297), ThirdRange.Key, ThirdRange.Value),
            Environment.NewLine,
            string.Format(StringLookup.fg(45293), SecondRange.Key, SecondRange.Value),
            Environment.NewLine,
            string.Format(StringLookup.fg(45254), FirstRange.Key, FirstRange.Value),
            Environment.NewLine,
            f()
        });
    }
}
