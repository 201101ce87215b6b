/*
 * Holds per-query profiler statistics on top of the counts inherited from CountTable and exports
 * them in two forms. ToDictionary returns named fields, and Describe returns multi-line text. Both
 * read the same four long pairs and four doubles, so a value set through a property shows up in
 * both outputs. Callers must set these properties before exporting, because nothing here computes
 * them.
 */
using System;
using System.Collections.Generic;

public class RangeSnapshot : CountTable<string>
{
	/// <summary>
	/// In each range pair, Value is printed first and Key follows in brackets. For example, Value
	/// 900 and Key 3 gives "900 [3]". This pair is exported as DurationMax.
	/// </summary>
	public KeyValuePair<long, long> PrimaryRange
	{
		get
		{
			return this.primaryRange;
		}
		set
		{
			this.primaryRange = value;
		}
	}

	public KeyValuePair<long, long> SecondaryRange
	{
		get
		{
			return this.secondaryRange;
		}
		set
		{
			this.secondaryRange = value;
		}
	}

	public KeyValuePair<long, long> TertiaryRange
	{
		get
		{
			return this.tertiaryRange;
		}
		set
		{
			this.tertiaryRange = value;
		}
	}

	public KeyValuePair<long, long> QuaternaryRange
	{
		get
		{
			return this.quaternaryRange;
		}
		set
		{
			this.quaternaryRange = value;
		}
	}

	/// <summary>
	/// The doubles are exported under different names: Width as CpuAvg, Height as CpuAvgWeighted,
	/// Depth as DurationAvg and Opacity as DurationAvgWeighted.
	/// </summary>
	public double Width
	{
		get
		{
			return this.width;
		}
		set
		{
			this.width = value;
		}
	}

	public double Height
	{
		get
		{
			return this.height;
		}
		set
		{
			this.height = value;
		}
	}

	public double Depth
	{
		get
		{
			return this.depth;
		}
		set
		{
			this.depth = value;
		}
	}

	public double Opacity
	{
		get
		{
			return this.opacity;
		}
		set
		{
			this.opacity = value;
		}
	}

	public RangeSnapshot()
	{
	}

	public override Dictionary<string, object> ToDictionary()
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("ExecutionsCount", base.Capacity);
		dictionary.Add("SelectsCount", base.Used);
		dictionary.Add("DdlCount", base.Available);
		// Math.Sign adds 1 when Available is positive, 0 when it is zero and -1 when it is
		// negative. For example, Reserved 4 and Available 7 give 5.
		dictionary.Add("ProceduresCount", ((ResourceBudget)this).Reserved + Math.Sign(base.Available));
		dictionary.Add("OtherCount", base.Tag);
		dictionary.Add("TraceEventsCount", base.Item);
		dictionary.Add("DurationMax", string.Format("{0} [{1}]", this.PrimaryRange.Value, this.PrimaryRange.Key));
		dictionary.Add("DurationMin", string.Format("{0} [{1}]", this.SecondaryRange.Value, this.SecondaryRange.Key));
		dictionary.Add("DurationAvg", GridOperationsPanel.FormatNumber(this.Depth));
		dictionary.Add("DurationAvgWeighted", GridOperationsPanel.FormatNumber(this.Opacity));
		dictionary.Add("CpuMax", string.Format("{0} [{1}]", this.TertiaryRange.Value, this.TertiaryRange.Key));
		dictionary.Add("CpuMin", string.Format("{0} [{1}]", this.QuaternaryRange.Value, this.QuaternaryRange.Key));
		dictionary.Add("CpuAvg", GridOperationsPanel.FormatNumber(this.Width));
		dictionary.Add("CpuAvgWeighted", GridOperationsPanel.FormatNumber(this.Height));
		return dictionary;
	}

	public override string Describe()
	{
		// The "#,0" format rounds to a whole number with group separators, so 1234.6 prints as
		// "1,235".
		return string.Concat(new string[]
		{
			base.Describe(),
			string.Format("CpuAvg: {0:#,0}", this.Width),
			Environment.NewLine,
			string.Format("CpuAvgW: {0:#,0}", this.Height),
			Environment.NewLine,
			string.Format("DurationAvg: {0:#,0}", this.Depth),
			Environment.NewLine,
			string.Format("DurationAvgW: {0:#,0}", this.Opacity),
			Environment.NewLine,
			string.Format("DurationMax: {0} [{1}]", this.PrimaryRange.Value, this.PrimaryRange.Key),
			Environment.NewLine,
			string.Format("DurationMin: {0} [{1}]", this.SecondaryRange.Value, this.SecondaryRange.Key),
			Environment.NewLine,
			string.Format("CpuMax: {0} [{1}]", this.TertiaryRange.Value, this.TertiaryRange.Key),
			Environment.NewLine,
			string.Format("CpuMin: {0} [{1}]", this.QuaternaryRange.Value, this.QuaternaryRange.Key),
			Environment.NewLine,
			this.i()
		});
	}

	private KeyValuePair<long, long> primaryRange;

	private KeyValuePair<long, long> secondaryRange;

	private KeyValuePair<long, long> tertiaryRange;

	private KeyValuePair<long, long> quaternaryRange;

	private double width;

	private double height;

	private double depth;

	private double opacity;
}
