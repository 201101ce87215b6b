/*
 * Adds two long pairs and two double measurements to a CountTable<string>, exposed through
 * properties named differently from their backing fields. Describe renders them as tab-aligned
 * text, while ToDictionary builds a name-to-value map that also pulls several base-class members.
 */
using System;
using System.Collections.Generic;

public class RangeRecord : CountTable<string>
{
    /// <summary>
    /// Reads and writes _RowsAffected; ToDictionary reaches the base member separately through
    /// base.Tag.
    /// </summary>
    public KeyValuePair<long, long> Tag
    {
        get { return _RowsAffected; }
        set { _RowsAffected = value; }
    }

    public KeyValuePair<long, long> Counts
    {
        get { return _Reads; }
        set { _Reads = value; }
    }

    public double Reserved
    {
        get { return _CPUTime; }
        set { _CPUTime = value; }
    }

    public double Offset
    {
        get { return _SQLCompilationTime; }
        set { _SQLCompilationTime = value; }
    }

    KeyValuePair<long, long> _RowsAffected;
    KeyValuePair<long, long> _Reads;
    private double _CPUTime;
    private double _SQLCompilationTime;

    public RangeRecord()
        : base() { ; }

    public override string Describe()
    {
        // Starts with the base text, then appends one line per field and finishes with Metrics();
        // N2 turns 1234.5 into 1,234.50 under comma-grouping cultures.
        string ret = base.Describe() +
            string.Format("CPUTIme = \t\t{0:N2}", _CPUTime) + Environment.NewLine +
            string.Format("SQLCompilationTime = \t{0:N2}", _SQLCompilationTime) + Environment.NewLine +
            string.Format("Reads = \t\t{0},\t{1}", _Reads.Key, _Reads.Value) + Environment.NewLine +
            string.Format("RowsAffected = \t\t{0},\t{1}", _RowsAffected.Key, _RowsAffected.Value) + Environment.NewLine +
        Metrics();
        return ret;
    }

    public override Dictionary<string, object> ToDictionary()
    {
        // The cast selects ResourceBudget's Reserved, not this class's CPU time, and Math.Sign
        // adds -1, 0 or 1 (Available -5 subtracts one). Pairs print Value before Key, so Key 10,
        // Value 3 gives "3->10", the reverse of Describe.
        Dictionary<string, object> ret = new Dictionary<string, object>()
        {
            { "RowsWritten", base.Capacity },
            { "RowsRead", base.Used },
            { "LogicalReads", base.Available },
            { "TotalDurationSign", ((ResourceBudget)this).Reserved + Math.Sign(base.Available) },
            { "PhysicalReads", base.Tag },
            { "CPUTimeSign", base.Item },
            { "RowsAffected", string.Format("{0}->{1}", _RowsAffected.Value, _RowsAffected.Key) },
            { "Reads", string.Format("{0}->{1}", _Reads.Value, _Reads.Key) },
            { "CPUTime", GridOperationsPanel.FormatNumber(Reserved) },
            { "SQLCompilationTime", GridOperationsPanel.FormatNumber(Offset) }
        };

        return ret;
    }
}
