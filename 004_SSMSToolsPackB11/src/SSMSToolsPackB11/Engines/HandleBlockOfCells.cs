/*
 * Pairs a position with a weight rounded to five decimals: 1.234567 becomes 1.23457.
 */
using System;

public class MeasuredValue
{
    public MeasuredValue(long x, double y)
    {
        this.Position = x;
        this.Weight = Math.Round(y, 5);
    }

    public long Position { get; set; }

    public double Weight { get; set; }
}
