/*
 * Summarizes a list of doubles or of arbitrary objects into a ResourceBudget-typed result: value
 * count, minimum, maximum, per-value occurrence counts and distinct count. For doubles it also
 * adds a running sum, the population standard deviation and the median. Doubles are sorted first,
 * so the extremes and the median come from positions in the sorted list. Objects are scanned once
 * in their given order with the default comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A class for descriptive statistics.
/// </summary>
public class StatisticsCalculator
{
    /// <summary>
    /// Compute descriptive statistics of an array of rational numbers.
    /// </summary>
    public ResourceBudget ComputeStatistics(IList<double> values, long numberOfMaxListedValues)
    {
        // The same Metrics object is used through two references: the extremes and the counts go
        // through the CountTable<double> view, while the sum, the deviation and the median go
        // through Metrics itself.
        Metrics doubleVariableSummary = new Metrics();
        CountTable<double> countTable = doubleVariableSummary;
        doubleVariableSummary.Capacity = numberOfMaxListedValues;
        // An empty list returns with only Capacity set, which also keeps the standard deviation
        // below from dividing by a zero count.
        if (values.Count == 0)
        {
            return doubleVariableSummary;
        }

        // Start summarizating statistics
        var sortedList = values.OrderBy(a => a).ToList();
        doubleVariableSummary.Used = values.Count;
        // Ascending order makes the first element the minimum and the last element the maximum.
        countTable.Item = sortedList[0];
        countTable.Tag = sortedList[sortedList.Count - 1];
        double rollingMean = 0, rollingM2 = 0, previousMean = 0;
        int rollingCount = 0;
        for (int i = 0; i < sortedList.Count; i++)
        {
            double dValue = sortedList[i];
            doubleVariableSummary.Item += dValue;
            // Equal values share one entry, so the number of keys afterwards is the distinct
            // count.
            if (!countTable.Counts.ContainsKey(dValue))
            {
                countTable.Counts.Add(dValue, 0);
            }
            countTable.Counts[dValue] += 1;

            // One-pass algorithm for calculating mean and standard deviation
            previousMean = rollingMean;
            // This is Welford's update: the mean moves by the deviation divided by the count, and
            // M2 adds the product of the deviations from the old and new means. For the values 2
            // then 4, the first step gives mean 2 and M2 0, and the second gives mean 3 and M2
            // (4-2)*(4-3)=2.
            rollingCount += 1;
            rollingMean += (dValue - previousMean) / rollingCount;
            rollingM2 += (dValue - previousMean) * (dValue - rollingMean);
        }
        ((ResourceBudget)doubleVariableSummary).Reserved = countTable.Counts.Count;

        // Dividing M2 by n rather than n-1 gives the population standard deviation, so the example
        // above yields sqrt(2/2)=1.
        double tempValue = Math.Sqrt(rollingM2 / rollingCount);
        doubleVariableSummary.Reserved = tempValue;
        int middleVariableForMedianComputation = sortedList.Count;
        // With 5 values the median is sortedList[2]; with 4 values it is the mean of sortedList[1]
        // and sortedList[2].
        bool isOddNumberOfDoubleValues = (middleVariableForMedianComputation % 2 != 0);
        // Additional "-1" because array starts with 0-index, whereas the indices in definition of this index-based statistics starts with 1-index. 
        doubleVariableSummary.Tag = (isOddNumberOfDoubleValues ? sortedList[(middleVariableForMedianComputation + 1) / 2 - 1] : (sortedList[middleVariableForMedianComputation / 2 - 1] + sortedList[middleVariableForMedianComputation / 2]) / 2);

        return doubleVariableSummary;
    }
}

/// <summary>
/// A class for descriptive statistics of arbitrary values.
/// </summary>
public class ObjectStatisticsCalculator
{
    /// <summary>
    /// Compute descriptive statistics of list of values
    /// </summary>
    public ResourceBudget ComputeObjectStatistics(IList<object> values, long numberOfMaxListedValues)
    {
        // Item and Tag start as empty strings, so an empty input still returns with both bounds
        // set.
        ObjectAccumulator doubleVariableSummary = new ObjectAccumulator();
        doubleVariableSummary.Item = "";
        doubleVariableSummary.Tag = "";
        doubleVariableSummary.Capacity = numberOfMaxListedValues;
        if (values.Count == 0)
        {
            return doubleVariableSummary;
        }

        doubleVariableSummary.Used = values.Count;
        // Both bounds start at the first value and are widened during one unsorted pass.
        doubleVariableSummary.Item = values[0];
        doubleVariableSummary.Tag = values[0];
        for (int i = 0; i < values.Count; i++)
        {
            var currentValue = values[i];
            // The default comparer depends on the values implementing IComparable, and Compare can
            // throw ArgumentException when two values cannot be compared.
            var comparerOb = Comparer<object>.Default;

            if (comparerOb.Compare(currentValue, doubleVariableSummary.Item) < 0)
            {
                doubleVariableSummary.Item = currentValue;
            }
            if (comparerOb.Compare(currentValue, doubleVariableSummary.Tag) > 0)
            {
                doubleVariableSummary.Tag = currentValue;
            }
            // Values that are equal by Equals and hash code share one entry, so the number of keys
            // becomes the distinct count.
            if ((!doubleVariableSummary.Counts.ContainsKey(currentValue)))
            {
                doubleVariableSummary.Counts.Add(currentValue, 0);
            }
            doubleVariableSummary.Counts[currentValue] += 1;
        }
        ((ResourceBudget)doubleVariableSummary).Reserved = doubleVariableSummary.Counts.Count;

        return doubleVariableSummary;
    }
}
