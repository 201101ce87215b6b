using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The rest of SliderLayoutPanel: the two filters of its slider (plans shown by the rank of their findings, and
/// operators shown by their cost), over the findings it was given.
/// </summary>
internal sealed partial class SliderLayoutPanel
{
    private IDictionary<long, IList<SummaryRow>> _sliderIndexes => _queryIdLevelIndexes;

    private IDictionary<long, IList<SummaryRow>> _operatorCostIndexes => _queryIdLevelIndexes;

    private void AssembleSliderView(double percentage, IDictionary<long, IList<SummaryRow>> indexes)
    {
        AssembleAndDisplay(percentage, indexes);
    }

    /// <summary>Shows the plans whose costliest finding reaches the percentage.</summary>
    private void AssembleOperatorCostView(double percentage, IDictionary<long, IList<SummaryRow>> indexes)
    {
        foreach (ScoreBadge badge in _queryPlanControls)
        {
            badge.Visible = indexes.ContainsKey(badge.GetNumber()) && indexes[badge.GetNumber()].Max(row => row.GetAmount()) >= percentage;
        }
    }
}
