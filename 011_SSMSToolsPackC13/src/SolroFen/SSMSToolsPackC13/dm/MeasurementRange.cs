/*
 * MeasurementRange adds two doubles and two long pairs to a C13Tally<string> and shows them in two
 * forms: Describe adds text lines to the base description, and ToDictionary maps keys to base and
 * local values. Every key and format string comes from StringTable.fh by number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public class MeasurementRange : C13Tally<string>
{
    public override string Describe()
    {
        // Each added line is closed by Environment.NewLine, so the output of i() starts on its own
        // line.
        return base.Describe()
                + string.Format(StringTable.fh(39327), Reserved)
                + Environment.NewLine
                + string.Format(StringTable.fh(39347), Ratio)
                + Environment.NewLine
                + string.Format(StringTable.fh(39364), Counts.Key, Counts.Value)
                + Environment.NewLine
                + string.Format(StringTable.fh(39392), Secondary.Key, Secondary.Value)
                + Environment.NewLine
                + i()
            ;
    }

    public override Dictionary<string, object> ToDictionary()
    {
        return new Dictionary<string, object>
        {
            { StringTable.fh(39420), base.Capacity},
            { StringTable.fh(39174), base.Used},
            { StringTable.fh(39191), base.Available},
            { StringTable.fh(39200), ((ResourceUsage)this).Reserved + System.Math.Sign(base.Available)},
            { StringTable.fh(39217), base.Secondary},
            { StringTable.fh(39221), base.Primary},
            { StringTable.fh(39225), string.Format(StringTable.fh(39234), Secondary.Value, Secondary.Key)},
            { StringTable.fh(39248), string.Format(StringTable.fh(39234), Counts.Value, Counts.Key)},
            { StringTable.fh(39261), GridDataOperationsSettingsPage.FormatDecimal(Reserved)},
            { StringTable.fh(39274), GridDataOperationsSettingsPage.FormatDecimal(Ratio)} 
        };
    }

    public double Ratio { get; set; }

    public double Reserved { get; set; }

    public KeyValuePair<long, long> Counts { get; set; }

    public KeyValuePair<long, long> Secondary { get; set; }

}
