/*
 * Holds an offset and a ratio, and rounds the ratio to two decimals on construction.
 */
using System;

public class Measurement
{
    public long Offset
    {
        get => this.offset;
        set => this.offset = value;
    }

    public double Ratio
    {
        get => this.ratio;
        set => this.ratio = value;
    }

    public Measurement(long offset, double ratio)
    {
        this.Offset = offset;
        // For example, 0.456 becomes 0.46; the public setter stores values without rounding.
        this.Ratio = Math.Round(ratio, 2);
    }

    private long offset;

    private double ratio;
}
