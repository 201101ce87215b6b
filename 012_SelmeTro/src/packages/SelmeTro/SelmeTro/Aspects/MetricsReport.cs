/*
 * Extends a double-valued frequency table with three settable values and one derived ratio. It
 * renders them as text lines or as a keyed dictionary alongside the table's own statistics, and
 * every number goes through FormatKey.
 */
using System;
using System.Collections.Generic;

public class MetricsReport : FrequencyTable<double>
{
    private double _perfMehh;
    private double _litMehh;
    private double _softMehh;

    public double Primary
    {
        get { return _perfMehh; }
        set { _perfMehh = value; }
    }
    
    public double Secondary
    {
        get { return _litMehh; }
        set { _litMehh = value; }
    }
    
    /// <summary>
    /// Divides Primary by the table's Min, so 10 / 4 gives 2.5; a zero Min skips the division and
    /// returns EmbeddedDataReader.GetDouble(2) instead.
    /// </summary>
    public double Counts
    {
        get {
            return base.Min != 0 ? Primary / base.Min : EmbeddedDataReader.GetDouble(2); }
    }
    
    public double Offset
    {
        get { return _softMehh; }
        set { _softMehh = value; }
    }
    
    public MetricsReport()
    {
    }
    
    /// <summary>
    /// Adds four labelled lines after the base description, each ended by Environment.NewLine, and
    /// then the totals text.
    /// </summary>
    public override string Describe()
    {
        return 
            $"{base.Describe()}level: {FormatKey(Primary)}{Environment.NewLine}" + 
            $"at: {FormatKey(Secondary)}{Environment.NewLine}" +
            $"pct: {FormatKey(Counts)}{Environment.NewLine}" + 
            $"softm: {FormatKey(Offset)}{Environment.NewLine}" + 
            DescribeTotals();
    }

    /// <summary>
    /// The "exit" and "strongs" keys use the base Secondary and Primary, which differ from this
    /// class's same-named properties.
    /// </summary>
    public override Dictionary<string, object> ToDictionary()
    {
        return new Dictionary<string, object>
        {
            {"qtd", base.Max},
            {"defBody", base.Min},
            {"pct", base.Range},
            {"cndl", base.Offset + Math.Sign(base.Range)},
            {"level", FormatKey(Primary)},
            {"exit", FormatKey(base.Secondary)},
            {"strongs", FormatKey(base.Primary)},
            {"pctPure", FormatKey(Counts)},
            {"valuePro", FormatKey(Secondary)},
            {"sumary", FormatKey(Offset)}
        };
    }
    
    public override string FormatKey(double a)
    {
        return DoubleFormatter.Format(a);
    }
}
