/*
 * Scans a list once and fills a FormattedRange with its smallest and largest values, the element
 * count and how many times each distinct value occurs.
 */
using System.Collections.Generic;

public class RangeSummarizer<T>
{
    public ResourceBudget Summarize(IList<T> values, long capacity)
    {
        FormattedRange<T> range = new FormattedRange<T>();
        range.Capacity = capacity;
        // An empty list returns a range with only Capacity set.
        if (values.Count == 0)
        {
            return range;
        }

        ((ResourceBudget)range).Used = values.Count;
        range.Tag = values[0];
        range.Item = values[0];

        for (int index = 0; index < values.Count; index++)
        {
            T value = values[index];
            // Item tracks the minimum and Tag the maximum, both starting from the first element;
            // for 5, 2, 5 this gives Item 2, Tag 5, Counts {5: 2, 2: 1} and Reserved 2.
            if (Comparer<T>.Default.Compare(value, range.Item) < 0)
            {
                range.Item = value;
            }
            if (Comparer<T>.Default.Compare(value, range.Tag) > 0)
            {
                range.Tag = value;
            }
            if (!range.Counts.ContainsKey(value))
            {
                range.Counts.Add(value, 0L);
            }
            range.Counts[value] = range.Counts[value] + 1;
        }

        range.Reserved = range.Counts.Count;
        return range;
    }
}
