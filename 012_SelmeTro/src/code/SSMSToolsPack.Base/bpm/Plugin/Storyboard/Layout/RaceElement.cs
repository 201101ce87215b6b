/*
 * Extends a string frequency table with two numeric pairs and two doubles, and adds them to its
 * text and dictionary output. The new Secondary and Offset hide the base members rather than
 * override them, so both copies exist side by side.
 */
using System.Collections.Generic;

public class StatsSnapshot : FrequencyTable<string>
{
    /// <summary>
    /// Separate from the base Secondary: code typed as FrequencyTable&lt;string&gt; reads the base
    /// value, not this field.
    /// </summary>
    private KeyValuePair<long, long> _secondary;
    private KeyValuePair<long, long> _counts;
    private double _offset;
    private double _scale;

    public new KeyValuePair<long, long> Secondary
    {
        get => _secondary;
        set => _secondary = value;
    }

    public KeyValuePair<long, long> Counts
    {
        get => _counts;
        set => _counts = value;
    }

    public new double Offset
    {
        get => _offset;
        set => _offset = value;
    }

    public double Scale
    {
        get => _scale;
        set => _scale = value;
    }

    public override string Describe()
    {
        // The base text comes first, then one line per added field, then whatever CloneHelper
        // returns.
        var printString = base.Describe();
        printString += $"ActualHorsePower: {Offset}{System.Environment.NewLine}";
        printString += $"ActualElo: {Scale}{System.Environment.NewLine}";
        printString += $"SessionIds: {Counts.Key}-{Counts.Value}{System.Environment.NewLine}";
        printString += $"LaneIds: {Secondary.Key}-{Secondary.Value}{System.Environment.NewLine}";

        printString += CloneHelper();

        return printString;
    }

    public override Dictionary<string, object> ToDictionary()
    {
        // Start uses base.Offset plus the sign of Range: base.Offset 10 with Range -3 gives 9, and
        // Range 0 gives 10. The pair strings put value before key and end with a newline.
        var dictionary = new Dictionary<string, object>()
        {
            ["Black"] = Max,
            ["White"] = Min,
            ["HStart"] = Range,
            ["Start"] = base.Offset + (int)System.Math.Sign(Range),
            ["Id"] = base.Secondary,
            ["Name"] = Primary,
            ["LaneIds"] = $"{Secondary.Value}-{Secondary.Key}\n",
            ["SessionIds"] = $"{Counts.Value}-{Counts.Key}\n",
            ["ActualHorsePower"] = DoubleFormatter.RoundDecimal(Offset),
            ["ActualElo"] = DoubleFormatter.RoundDecimal(Scale)
        };

        return dictionary;
    }
}
