/*
 * Turns a fraction into a rounded count of sixtieths, zero-padding counts under ten and adding "
 * mm" to larger ones.
 */
using System;

internal sealed partial class ScaleFormatter
{
	internal static string ToScaledText(double n)
	{
		// Convert.ToInt32 rounds half to even, so 0.125 gives 7.5, which becomes 8, and 0.1 gives
		// 6, shown as "06".
		int num = Convert.ToInt32(n*60.0);
		string result;
		if (num < 10)
		{
			result = "0" + num;
		}
		else
		{
			result = num.ToString() + " mm";
		}
		return result;
	}
}
