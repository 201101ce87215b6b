using System;
using System.Linq;
using System.Text;

/// <summary>
/// The counted values of a statistics result, most frequent first, one "value: count" a line. The results name this
/// one helper i, Metrics, DebugDisplay and DescribeSuffix.
/// </summary>
public abstract partial class CountTable<TKeyIn>
{
    protected string DescribeCounts()
    {
        StringBuilder text = new StringBuilder();
        foreach (var pair in Counts.OrderByDescending(p => p.Value).Select(Convert))
        {
            text.Append(pair.Key).Append(": ").Append(pair.Value).Append(Environment.NewLine);
        }
        return text.ToString();
    }

    protected string i() { return DescribeCounts(); }
    protected string Metrics() { return DescribeCounts(); }
    protected string DebugDisplay() { return DescribeCounts(); }
    protected string DescribeSuffix() { return DescribeCounts(); }
}
