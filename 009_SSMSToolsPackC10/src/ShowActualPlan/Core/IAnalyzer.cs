using System.Collections.Generic;

/// <summary>
/// An analysis of the plan as a whole (all its operators at once).
/// </summary>
internal interface IAnalyzer
{
    IList<SummaryRow> BuildRuleMatrix(IList<PageStore> nodes);
}
