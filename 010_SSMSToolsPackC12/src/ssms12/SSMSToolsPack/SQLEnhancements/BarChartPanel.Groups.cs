using System.Collections.Generic;

/// <summary>
/// The bar chart's groups (the operators' warnings) and how the thresholds redraw them: the primary threshold
/// is the cost the bars must reach; the secondary one moves the starting percentage the bars are drawn from.
/// </summary>
internal sealed partial class BarChartPanel
{
    private IDictionary<long, IList<Item>> _primaryGroups
    {
        get { return _costByIdAndMetricDictionary; }
    }

    private IDictionary<long, IList<Item>> _secondaryGroups
    {
        get { return _costByIdAndMetricDictionary; }
    }

    private void UpdatePrimaryBars(double percent, IDictionary<long, IList<Item>> groups)
    {
        UpdateBarSize(percent, groups);
    }

    private void UpdateSecondaryBars(double percent, IDictionary<long, IList<Item>> groups)
    {
        UpdateBarSize(_startingPercent, groups);
    }
}
