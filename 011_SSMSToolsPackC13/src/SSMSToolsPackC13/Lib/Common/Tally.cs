using System;
using System.Linq;

/// <summary>
/// The rest of C13Tally: the histogram text of the counts (one line per key, the most frequent first), read by the
/// statistics under the three names they use.
/// </summary>
public abstract partial class C13Tally<T>
{
    protected string i()
    {
        return string.Concat(Counts.Select(ToLabeledPair)
            .OrderByDescending(Selectors.Instance.SelectValue)
            .Select(entry => Selectors.Instance.FormatLabel(entry) + Environment.NewLine));
    }

    protected string DescribeExtra()
    {
        return i();
    }

    protected string QueryInfo()
    {
        return i();
    }
}
