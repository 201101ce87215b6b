using System;
using System.Globalization;

/// <summary>
/// How statistics show a double: rounded to two decimals.
/// </summary>
public static class DoubleFormatter
{
    public static double RoundDecimal(double value)
    {
        return Math.Round(value, 2, MidpointRounding.AwayFromZero);
    }

    public static string Format(double value)
    {
        return RoundDecimal(value).ToString("0.##", CultureInfo.CurrentCulture);
    }
}
