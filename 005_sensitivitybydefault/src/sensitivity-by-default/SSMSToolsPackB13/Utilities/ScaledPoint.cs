/*
 * Holds an Id and a Weight rounded to five decimals, so 0.1234567 becomes 0.12346.
 */
using System;

public class ScaledPoint
{
    public ScaledPoint(long count, double roundedPercentage)
    {
        Id = count;
        Weight = Math.Round(roundedPercentage, 5);
    }

    public long Id { get; set; }
    public double Weight { get; set; }
}
