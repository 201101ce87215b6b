/*
 * Extends the frequency table with a combined text description and a dictionary of six summary
 * fields under looked-up keys.
 */
using System;
using System.Collections.Generic;

public class TextSummary : FrequencyTable<object>
{
    public override string Describe()
    {
        return string.Concat(base.Describe(), this.j());
    }

    public override Dictionary<string, object> ToDictionary()
    {
        // Offset gets the sign of Range added: a Range of 5 gives Offset plus one, and a Range of
        // 0 leaves it unchanged.
        return new Dictionary<string, object>
        {
            { StringLookup.fh(54123), this.Max },
            { StringLookup.fh(54133), this.Min },
            { StringLookup.fh(54084), this.Range },
            { StringLookup.fh(54095), this.Offset + Math.Sign(this.Range) },
            { StringLookup.fh(54110), this.Secondary },
            { StringLookup.fh(54050), base.Primary }
        };
    }
}
