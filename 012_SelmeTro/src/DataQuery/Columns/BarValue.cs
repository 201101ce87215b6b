/*
 * Holds one sample value, rounded to four decimal places, and a count, both fixed at construction.
 */
using System;

internal sealed class SampleEventArgs : EventArgs {
	private double _value;

	private int _count;

	internal SampleEventArgs(double value, int count) {
		// Math.Round defaults to rounding midpoints to the even digit.
		SetValue(Math.Round(value, 4));
		SetCount(count);
	}

	internal double GetValue() {
		return _value;
	}

	private void SetValue(double value) {
		_value = value;
	}

	internal int GetCount() {
		return _count;
	}

	private void SetCount(int count) {
		_count = count;
	}
}
