/*
 * Summarizes DateTime column values: the base description is followed by the dictionary text, and
 * each value prints to the millisecond.
 */
using System;
using PostSharp.Patterns.Diagnostics;

public class DateSummary: Tally<DateTime> {
    [Log]
    public override string Describe() {
        return base.Describe() + GetDictStr();
    }

    [Log]
    protected override string FormatValue(DateTime value) {
        return value.ToString("yyyy-MM-dd HH:mm:ss.fff");
    }
}
