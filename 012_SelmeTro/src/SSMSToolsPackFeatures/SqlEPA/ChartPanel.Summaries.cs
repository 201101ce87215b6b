using System.Collections.Generic;

/// <summary>
/// The other half of <see cref="ChartPanel"/>: the warnings by plan the overview shows (the ones of the last
/// <see cref="SetRows"/>), filtered by the chosen level (primary) or recoloured (secondary).
/// </summary>
internal sealed partial class ChartPanel
{
    private IDictionary<long, IList<ClientProfile>> _primarySummary => _statementSummary;

    private IDictionary<long, IList<ClientProfile>> _secondarySummary => _statementSummary;

    // Shows the plans whose worst warning reaches the level.
    private void ApplyPrimarySummary(double level, IDictionary<long, IList<ClientProfile>> summary)
    {
        CreateSummaryStatements(level, summary);
    }

    // Colours the shown plans again after the slider moved.
    private void ApplySecondarySummary(double level, IDictionary<long, IList<ClientProfile>> summary)
    {
        foreach (SelmeTroPageThumbnail statement in Statements)
        {
            if (statement.Visible && summary.ContainsKey(statement.GetPageNumber()))
            {
                statement.UpdateFooterColor();
            }
        }
        OverviewButton.ApplyZoom(level);
    }
}
