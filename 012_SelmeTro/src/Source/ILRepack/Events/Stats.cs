using System.Collections.Generic;

/// <summary>
/// Calculate statistical metrics for
/// qualitative data sets.
/// </summary>
public class TextAnalyzer
{
    /// <summary>
    /// Get the summary statistics of a list of values compared as text.
    /// </summary>
    /// <param name="values">List of values</param>
    /// <param name="id">The identifier stored with the result.</param>
    /// <returns>
    /// Returns a grouped set of statistical metrics regarding
    /// a set of values.
    /// </returns>
    public Bounds Analyze(IList<object> values, long id)
    {
        TextSummary summary = new TextSummary();
        summary.Max = id;
        // Empty strings are set first so that an empty input still returns non-null Primary and
        // Secondary.
        summary.Secondary = "";
        summary.Primary = "";

        if (values.Count == 0)
        {
            return summary;
        }

        summary.Min = values.Count;
        summary.Primary = values[0];
        string min = summary.Primary.ToString();
        summary.Secondary = values[0];
        string max = summary.Secondary.ToString();

        for (int i = 0; i < values.Count; i++)
        {
            // Values are compared and counted by their text, so different objects with equal text
            // share one count; a null element throws here.
            string text = values[i].ToString();
            // The default string comparer follows current-culture ordering, so min and max can
            // change with culture.
            Comparer<string> comparer = Comparer<string>.Default;
            if (comparer.Compare(text, min) < 0)
            {
                min = text;
            }
            if (comparer.Compare(text, max) > 0)
            {
                max = text;
            }
            if (!summary.Counts.ContainsKey(text))
            {
                summary.Counts.Add(text, 0L);
            }
            summary.Counts[text]++;
        }

        summary.Primary = min;
        summary.Secondary = max;
        // Offset holds the number of distinct texts.
        summary.Offset = summary.Counts.Count;

        return summary;
    }
}
