/*
 * Turns a double into text by scaling it, rounding to an integer and appending a looked-up suffix.
 */
using System;

sealed partial class ValueFormatter {
	internal static string FormatScaled(double value) {
		// Convert.ToInt32 rounds halves to even, so 2.5 becomes 2.
		int scaled = Convert.ToInt32(value * ResourceTables.DoubleAt(7));
		return scaled.ToString() + StringLookup.fg(8980);
	}
}
