/*
 * Multiplies a value by eight, rounds it to an integer and appends " Mb", so 1.5 gives "12 Mb".
 */
using System;

internal sealed partial class ScaledFormatter
{
    internal static string FormatScaled(double a) =>
        string.Concat(Convert.ToInt32(a * 8.0).ToString(), " Mb");
}
