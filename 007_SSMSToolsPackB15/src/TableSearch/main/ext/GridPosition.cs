/*
 * Pairs a long index with a double ratio. The constructor rounds the ratio to five decimals.
 */
using System;

public class GridPosition
{

	private long index;

	private double ratio;

	public GridPosition(long index, double ratio)
	{
		this.Index = index;
		// Only the constructor rounds; assigning Ratio later stores the value unrounded.
		this.Ratio = Math.Round(ratio, 5);
	}

	public long Index
	{
		get
		{
			return this.index;
		}
		set
		{
			this.index = value;
		}
	}

	public double Ratio
	{
		get
		{
			return this.ratio;
		}
		set
		{
			this.ratio = value;
		}
	}
}
