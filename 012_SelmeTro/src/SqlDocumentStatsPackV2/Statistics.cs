/*
 * Collects a document's statistics on top of a FrequencyTable<string>, adding four range pairs and
 * four numeric measures that are set from outside. ToDictionary turns the base counts and these
 * values into label/value pairs keyed by resource strings. Describe builds a multi-line text
 * report from the same values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using SSMSToolsPackFeatures.Properties;

using PostSharp.Aspects;
using PostSharp.Extensibility;

 
 
public class Statistics : FrequencyTable<string>
{
	#region Properties (8) 

	/// <summary>
	/// In each range pair, Key is printed as the byte figure and Value as the other number. For
	/// example, (2048, 12) becomes "12 (2048 Bytes)" in ToDictionary.
	/// </summary>
	public KeyValuePair<long, long> FirstRange { get; set; }
	public KeyValuePair<long, long> SecondRange { get; set; }
	public KeyValuePair<long, long> ThirdRange { get; set; }
	public KeyValuePair<long, long> FourthRange { get; set; }
	/// <summary>
	/// ToDictionary formats Alpha and Beta with DoubleFormatter. It shows Gamma as the average
	/// batch lines and Delta as the average batch bytes.
	/// </summary>
	public double Alpha { get; set; }
	public double Beta { get; set; }
	public double Gamma { get; set; }
	public double Delta { get; set; }

	#endregion Properties 
	#region Methods (3) 

	// Public Methods (3) 

	public Statistics()
	{
	}

	/// <summary>
	/// Create dictionary of relevant statistics for the underlying document.
	/// </summary>
	/// <returns>Dictionary with string/object pairs holding relevant statistics.</returns>
	public override Dictionary<string,object> ToDictionary()
	{
		// The execute count adds Math.Sign(CommentCount), so one is added only when any comments
		// exist. For example, ExecuteCount 3 with CommentCount 5 gives 4, and with CommentCount 0
		// it stays 3. Max batch lines comes from base.Secondary and min batch lines from
		// base.Primary.
		Dictionary<string, object> d = new Dictionary<string, object> {
			{ Resources.ParseCursor, base.ParseCursor },
			{ Resources.LinesOfCode, base.LinesOfCode},
			{ Resources.CommentCount, base.CommentCount},
			{ Resources.ExecuteCount, (base.ExecuteCount + Math.Sign(base.CommentCount)) },
			{ Resources.MaxBatchLines, base.Secondary },
			{ Resources.MinBatchLines, base.Primary },
			{ Resources.MaxBatchBytes, string.Format(CultureInfo.CurrentCulture, "{0} ({1} Bytes)", this.FirstRange.Value, this.FirstRange.Key) },
			{ Resources.MinBatchBytes, string.Format(CultureInfo.CurrentCulture, "{0} ({1} Bytes)", this.SecondRange.Value, this.SecondRange.Key) },
			{ Resources.AverageBatchLines, DoubleFormatter.Format(this.Gamma) },
			{ Resources.AverageBatchBytes, DoubleFormatter.Format(this.Delta) },
			{ Resources.ThirdRange, string.Format(CultureInfo.CurrentCulture, "{0} ({1} Bytes)", this.ThirdRange.Value, this.ThirdRange.Key) },
			{ Resources.FourthRange, string.Format(CultureInfo.CurrentCulture, "{0} ({1} Bytes)", this.FourthRange.Value, this.FourthRange.Key) },
			{ Resources.Alpha, DoubleFormatter.Format(this.Alpha) },
			{ Resources.Beta, DoubleFormatter.Format(this.Beta) }
		};
		return d;
	}

	public override string Describe()
	{
		// Unlike ToDictionary, this prints the doubles unformatted in the current culture. Ranges
		// are printed as Key then Value, in the order fourth, third, second, first. Each line ends
		// in a newline so the base text and DescribeCounts stay on separate lines.
		string s = string.Concat(
			base.Describe(), 
			string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.Alpha, this.Alpha), 
			Environment.NewLine,
			string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.Beta, this.Beta),
			Environment.NewLine,
			string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.AverageBatchLines, this.Gamma),
			Environment.NewLine,
			string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.AverageBatchBytes, this.Delta),
			Environment.NewLine,
			string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}", Resources.FourthRange, this.FourthRange.Key, this.FourthRange.Value),
			Environment.NewLine,
			string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}", Resources.ThirdRange, this.ThirdRange.Key, this.ThirdRange.Value),
			Environment.NewLine,
			string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}", Resources.MinBatchBytes, this.SecondRange.Key, this.SecondRange.Value),
			Environment.NewLine,
			string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}", Resources.MaxBatchBytes, this.FirstRange.Key, this.FirstRange.Value),
			Environment.NewLine,
			this.DescribeCounts()
		);
		return s;
	}
	#endregion Methods 
}
