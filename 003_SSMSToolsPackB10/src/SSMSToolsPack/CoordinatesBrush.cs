/*
 * Pairs a long key with an amount that is rounded to two decimal places when the object is built.
 */
using System;

public class KeyAmount
{
	#region Properties

	public long Key { get; set; }

	public double Amount { get; set; }

	#endregion

	#region Constructor

	public KeyAmount( long Key, double Amount )
	{
		this.Key = Key;

		// Math.Round defaults to rounding a midpoint to even, so 0.125 is stored as 0.12 and 1.236
		// as 1.24; the setter does not round later assignments.
		this.Amount = Math.Round( Amount, 2 );
	}

	#endregion
}
