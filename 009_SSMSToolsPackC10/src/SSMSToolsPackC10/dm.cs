using System;
using System.Collections.Generic;
public class Report : Tally<string> {
	public KeyValuePair<long, long> MinSample { get; set; }
	public KeyValuePair<long, long> MaxSample { get; set; }
	public double Minimum {
		get;
		set;
	}
	public double Maximum {
		get;
		set;
	}
	public override string Describe() {
		return base.Describe() + string.Format(StringLookup.fg(53137), this.Minimum) + Environment.NewLine + string.Format(StringLookup.fg(53125), this.Maximum) + Environment.NewLine + string.Format(StringLookup.fg(53238), this.MaxSample.Key, this.MaxSample.Value) + Environment.NewLine + string.Format(StringLookup.fg(53202), this.MinSample.Key, this.MinSample.Value) + Environment.NewLine + this.Counts();
	}
}
