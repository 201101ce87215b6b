/*
 * Describes TimeSpan tallies by appending per-value counts to the base description.
 */
using System;

public class TimeSpanStats : Tally<TimeSpan>
{
    public override string Describe()
    {
        return string.Concat(base.Describe(), this.DescribeCounts());
    }
}
