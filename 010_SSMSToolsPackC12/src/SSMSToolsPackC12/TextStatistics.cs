/*
 * Computes summary statistics over a list of text lines and fills one result object: the
 * case-insensitive first and last line, per-line occurrence counts, the lines with the shortest
 * and longest length and fewest and most words, and the mean and median length and word count. A
 * single pass gathers extremes and sums, then the sums become means and two sorted copies give the
 * medians.
 */
using System.Linq;

public class C12TextStatistics
{
    public ResourceBudget Analyze(System.Collections.Generic.IList<string> lines, long capacity)
    {
        // An empty list returns only Capacity, with Item and Tag as empty strings and no
        // statistics.
        var result = new RangeSnapshot(){Capacity = capacity, Item = "", Tag = "",};
        if (lines.Count == 0)
        {
            return result;
        }

        result.Used = lines.Count;
        result.Item = lines[0];
        result.Tag = lines[0];
        // Each range pairs a 1-based line number with a value; -1 and int.MaxValue seed the max
        // and min trackers so the first line always replaces them.
        result.TertiaryRange = new System.Collections.Generic.KeyValuePair<long, long>(-1, -1);
        result.PrimaryRange = new System.Collections.Generic.KeyValuePair<long, long>(-1, -1);
        result.QuaternaryRange = new System.Collections.Generic.KeyValuePair<long, long>(-1, 2147483647);
        result.SecondaryRange = new System.Collections.Generic.KeyValuePair<long, long>(-1, 2147483647);
        var wordCounts = new System.Collections.Generic.List<int>();
        for (int index = 0; index < lines.Count; index++)
        {
            string line = lines[index];
            // Ignoring case, the result keeps the alphabetically smallest line in Item and the
            // largest in Tag.
            if (string.Compare(line, result.Item, true) < 0)
            {
                result.Item = line;
            }

            if (string.Compare(line, result.Tag, true) > 0)
            {
                result.Tag = line;
            }

            if (!result.Counts.ContainsKey(line))
            {
                result.Counts.Add(line, 0);
            }

            result.Counts[line] += 1;
            // Strict comparisons keep the first line among ties.
            if (line.Length < result.QuaternaryRange.Value)
            {
                result.QuaternaryRange = new System.Collections.Generic.KeyValuePair<long, long>(index + 1, line.Length);
            }

            if (line.Length > result.TertiaryRange.Value)
            {
                result.TertiaryRange = new System.Collections.Generic.KeyValuePair<long, long>(index + 1, line.Length);
            }

            result.Width += line.Length;
            // A null separator splits on whitespace, and dropping empty entries means a blank line
            // counts zero words.
            string[] words = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < result.SecondaryRange.Value)
            {
                result.SecondaryRange = new System.Collections.Generic.KeyValuePair<long, long>(index + 1, words.Length);
            }

            if (words.Length > result.PrimaryRange.Value)
            {
                result.PrimaryRange = new System.Collections.Generic.KeyValuePair<long, long>(index + 1, words.Length);
            }

            wordCounts.Add(words.Length);
            result.Depth += words.Length;
        }

        // Width and Depth hold sums until here and become means.
        double total = lines.Count * 1.0;
        result.Width /= total;
        result.Reserved = result.Counts.Count;
        result.Depth /= total;
        var sorted = (from text in lines select text.Length).OrderBy(length => length).ToList();
        int count = sorted.Count;
        bool isOdd = (count % 2) > 0;
        // For lengths [2,5,7] the median is sorted[1] = 5; for [2,5,7,9] it is (5+7)/2.0 = 6.
        result.Height = (isOdd) ? sorted[((count + 1) / 2) - 1] : (sorted[(count / 2) - 1] + sorted[count / 2]) / 2.0;
        sorted = (from wordCount in wordCounts orderby wordCount select wordCount).ToList();
        count = sorted.Count;
        isOdd = (count % 2) > 0;
        // Opacity is the median word count, found the same way as the median length.
        result.Opacity = (isOdd) ? sorted[((count + 1) / 2) - 1] : (sorted[(count / 2) - 1] + sorted[count / 2]) / 2.0;
        return result;
    }
}
