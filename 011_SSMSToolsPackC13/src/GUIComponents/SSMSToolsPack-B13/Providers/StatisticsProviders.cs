using System.Collections.Generic;

/// <summary>
/// Builds a <see cref="ValueBin{TValue}"/> from a list of values.
/// </summary>
/// <typeparam name="TValue">The type of the observed values.</typeparam>
public class C13HistogramBuilder<TValue>
{
    #region Public Methods and Operators

    /// <summary>
    /// Counts the occurrences of each value in the list and records the smallest and the largest value.
    /// </summary>
    /// <param name="values">The observed values.</param>
    /// <param name="capacity">The capacity recorded in the result.</param>
    /// <returns>The collected usage of the values.</returns>
    public ResourceUsage Build(IList<TValue> values, long capacity)
    {
        // Capacity is set before the empty check, so an empty list still returns it, with Primary
        // and Secondary left at their defaults.
        ValueBin<TValue> bin = new ValueBin<TValue>();
        bin.Capacity = capacity;

        if (values.Count == 0)
        {
            return bin;
        }

        ((ResourceUsage)bin).Used = values.Count;
        // Both ends start at the first value, which the loop still visits, so it is counted too.
        bin.Primary = values[0];
        bin.Secondary = values[0];

        for (int index = 0; index < values.Count; index++)
        {
            TValue value = values[index];

            if (Comparer<TValue>.Default.Compare(value, bin.Primary) < 0)
            {
                bin.Primary = value;
            }

            if (Comparer<TValue>.Default.Compare(value, bin.Secondary) > 0)
            {
                bin.Secondary = value;
            }

            if (!bin.Counts.ContainsKey(value))
            {
                bin.Counts.Add(value, 0L);
            }

            bin.Counts[value]++;
        }

        // Reserved is the number of distinct values. For [3, 1, 3] this gives Used 3, Reserved 2,
        // Primary 1 and Secondary 3.
        bin.Reserved = bin.Counts.Count;
        return bin;
    }

    #endregion
}
