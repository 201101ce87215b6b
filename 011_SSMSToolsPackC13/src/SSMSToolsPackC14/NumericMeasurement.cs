/*
 * Adds three settable doubles and one derived average to a generic tally, then renders them as
 * text and as a keyed dictionary. Both outputs pass each double through FormatKey, and Describe
 * extends the base description.
 */
using System;
using System.Collections.Generic;

public class NumericMeasurement : C13Tally<double>
{
	private double primary;

	private double secondary;

	private double reserved;

	public double Primary
	{
		get
		{
			return this.primary;
		}
		set
		{
			this.primary = value;
		}
	}

	public double Secondary
	{
		get
		{
			return this.secondary;
		}
		set
		{
			this.secondary = value;
		}
	}

	public double Counts
	{
		get
		{
			// Divides Primary by the base Used count, or returns 0.0 when Used is zero; e.g.
			// Primary 10.0 with Used 4 gives 2.5.
			return (base.Used != 0L) ? this.Primary / base.Used : 0.0;
		}
	}

	public double Reserved
	{
		get
		{
			return this.reserved;
		}
		set
		{
			this.reserved = value;
		}
	}

	public NumericMeasurement()
	{
	}

	public override string Describe()
	{
		return string.Concat(new string[]
		{
			base.Describe(),
			StringTable.fh(39295),
			this.FormatKey(this.Primary),
			Environment.NewLine,
			StringTable.fh(39045),
			this.FormatKey(this.Secondary),
			Environment.NewLine,
			StringTable.fh(39052),
			this.FormatKey(this.Counts),
			Environment.NewLine,
			StringTable.fh(39062),
			this.FormatKey(this.Reserved),
			Environment.NewLine,
			this.i()
		});
	}

	public override Dictionary<string, object> ToDictionary()
	{
		// base.Primary and base.Secondary read the base members that this class's properties hide,
		// so both versions appear under separate keys.
		return new Dictionary<string, object>
		{
			{ StringTable.fh(39085), base.Capacity },
			{ StringTable.fh(39095), base.Used },
			{ StringTable.fh(39108), base.Available },
			{ StringTable.fh(39121), ((ResourceUsage)this).Reserved + Math.Sign(base.Available) },
			{ StringTable.fh(39134), this.FormatKey(this.Primary) },
			{ StringTable.fh(39138), this.FormatKey(base.Secondary) },
			{ StringTable.fh(39142), this.FormatKey(base.Primary) },
			{ StringTable.fh(39146), this.FormatKey(this.Counts) },
			{ StringTable.fh(39154), this.FormatKey(this.Secondary) },
			{ StringTable.fh(39163), this.FormatKey(this.Reserved) }
		};
	}

	/// <summary>
	/// Every double shown by Describe and ToDictionary goes through this formatter.
	/// </summary>
	public override string FormatKey(double a)
	{
		return GridDataOperationsSettingsPage.FormatDecimal(a);
	}
}
