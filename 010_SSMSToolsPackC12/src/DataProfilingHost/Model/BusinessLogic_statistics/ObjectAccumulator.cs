/*
 * An object-valued CountTable whose text form appends a suffix to the base description, and whose
 * dictionary form exports the stored counts and bounds under fixed keys.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Descriptive statistics of values of any data type
/// </summary>
public class ObjectAccumulator : CountTable<object>
{
    public override string Describe()
    {
        return string.Concat(base.Describe(), this.DescribeSuffix());
    }

    public override Dictionary<string, object> ToDictionary()
    {
        // The distinct entry adds Math.Sign(Available) to the count: 1 when Available is positive,
        // 0 at zero and -1 when it is negative.
        Dictionary<string, object> majorStatistics = new Dictionary<string, object>()
        {
            { "unique", this.Capacity },
            { "nullOrEmpty", this.Used },
            { "fill", this.Available },
            { "distinct", ((ResourceBudget)this).Reserved + Math.Sign(this.Available) },
            { "max", this.Tag },
            { "min", base.Item },
        };

        return majorStatistics;
    }
}
