/*
 * Pairs a row index with a value. Only the constructor rounds the value, e.g. 1.234567 becomes
 * 1.23457; the setters store values as given.
 */
using System;

public class Measurement
{
	private long _rowIndex;

	private double _value;

	public Measurement(long p_rowIndex, double p_value)
	{
		Index = p_rowIndex;
		Weight = Math.Round(p_value, 5);
	}

	public long Index
	{
		get => _rowIndex;
		set => _rowIndex = value;
	}

	public double Weight
	{
		get => _value;
		set => _value = value;
	}
}
