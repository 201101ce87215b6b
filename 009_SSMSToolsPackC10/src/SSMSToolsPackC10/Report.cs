/*
 * Extends a string tally with two count pairs and two doubles, and appends them in a fixed order
 * after the base text when describing.
 */
using System;
using System.Collections.Generic;
public class Report : Tally<string> {
	/// <summary>
	/// Because of new, code holding a Tally&lt;string&gt; reference sees the base member, not this
	/// one.
	/// </summary>
	public new KeyValuePair<long, long> Counts { get; set; }
	public new KeyValuePair<long, long> Secondary { get; set; }
	public new double Reserved {
		get;
		set;
	}
	public double Offset {
		get;
		set;
	}
	public override string Describe() {
		// Pairs fill two placeholders, Key then Value, and the DescribeCounts text ends the result
		// without a trailing newline.
		return base.Describe() + string.Format(StringLookup.fg(53137), this.Reserved) + Environment.NewLine + string.Format(StringLookup.fg(53125), this.Offset) + Environment.NewLine + string.Format(StringLookup.fg(53238), this.Secondary.Key, this.Secondary.Value) + Environment.NewLine + string.Format(StringLookup.fg(53202), this.Counts.Key, this.Counts.Value) + Environment.NewLine + this.DescribeCounts();
	}
}
