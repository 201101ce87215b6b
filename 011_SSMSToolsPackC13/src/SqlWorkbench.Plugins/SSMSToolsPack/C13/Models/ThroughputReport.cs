/*
 * Builds two textual views of a report that extends C13Tally<string>: a keyed dictionary and a
 * multi-line description. Both mix the base class values with the four ranges and four decimal
 * statistics declared here. Ranges are always written as "Value: Key".
 */
using System;
using System.Collections.Generic;

public class ThroughputReport : C13Tally<string>
{
    /// <summary>
    /// Each range prints its Value before its Key, so a pair (5, 12) shows as "12: 5". An unset
    /// pair defaults to (0, 0) and shows "0: 0".
    /// </summary>
    public KeyValuePair<Int64, Int64> LatencyRange { get; set; }
    public KeyValuePair<Int64, Int64> ThroughputRange { get; set; }
    public KeyValuePair<Int64, Int64> SizeRange { get; set; }
    public KeyValuePair<Int64, Int64> DepthRange { get; set; }
    /// <summary>
    /// These doubles pass through FormatDecimal in ToDictionary but use default double formatting
    /// in Describe.
    /// </summary>
    public double Average { get; set; }
    public double Peak { get; set; }
    public double Deviation { get; set; }
    public double Tolerance { get; set; }

    public override Dictionary<string, object> ToDictionary()
    {
        // Math.Sign(Available) adds 1 when Available is positive, 0 when zero and -1 when
        // negative, so Reserved 10 with Available 7 gives 11.
        return new Dictionary<string, object>() { 
            { "RowsCount", this.Capacity },
            { "CpuTime", this.Used },
            { "ElapsedTime", this.Available },
            { "CpuTimeShortened", this.Reserved + Math.Sign(this.Available) },
            { "QueryExecutionTimeCount", this.Secondary },
            { "RelativeBatchCost(%)", this.Primary },
            { "QueryExecTime", $"{this.LatencyRange.Value}: {this.LatencyRange.Key}" },
            { "CompileTime", $"{this.ThroughputRange.Value}: {this.ThroughputRange.Key}" },
            { "WorktableCount", GridDataOperationsSettingsPage.FormatDecimal(this.Deviation) },
            { "ScanNumbersCount", GridDataOperationsSettingsPage.FormatDecimal(this.Tolerance) },
            { "StatementCount", $"{this.SizeRange.Value}: {this.SizeRange.Key}" },
            { "DepthCount", $"{this.DepthRange.Value}: {this.DepthRange.Key}" },
            { "Scans1Count", GridDataOperationsSettingsPage.FormatDecimal(this.Average) },
            { "Scans2Count", GridDataOperationsSettingsPage.FormatDecimal(this.Peak) },
        };
    }

    public override string Describe()
    {
        // No separator sits between base.Describe() and the first line here.
        var output = new string[]
        {
            base.Describe(),
            $"Queries run count: {this.Average}",
            Environment.NewLine,
            $"Statement execution count: {this.Peak}",
            Environment.NewLine,
            $"Deviation: {this.Deviation}",
            Environment.NewLine,
            $"Tolerance: {this.Tolerance}",
            Environment.NewLine,
            $"{this.DepthRange.Value}: {this.DepthRange.Key}",
            Environment.NewLine,
            $"{this.SizeRange.Value}: {this.SizeRange.Key}",
            Environment.NewLine,
            $"{this.ThroughputRange.Value}: {this.ThroughputRange.Key}",
            Environment.NewLine,
            $"{this.LatencyRange.Value}: {this.LatencyRange.Key}",
            Environment.NewLine,
            this.QueryInfo(),
        };

        // Concat adds nothing between parts, so the Environment.NewLine entries are the only line
        // breaks.
        return string.Concat(output);
    }
}
