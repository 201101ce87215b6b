using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

/// <summary>
/// The rest of ShowPlanNodeMapper: made for the operators of a shown plan and the control showing it; g() runs
/// the analyser's rules over the operators and lists the findings beside the plan.
/// </summary>
internal sealed partial class ShowPlanNodeMapper
{
    private readonly IList<NodeDisplay> nodes;

    private readonly Control planControl;

    internal ShowPlanNodeMapper(IList<NodeDisplay> nodes, Control planControl)
    {
        this.nodes = nodes;
        this.planControl = planControl;
    }

    internal void g()
    {
        AnalysisHost host = new AnalysisHost();
        this.analysis = host;
        IDictionary<long, IList<SummaryRow>> findings = host.CollectFindingsByKey(this.nodes.Select(ConvertNodeDisplayInfo).ToList());
        ItemListControl list = GetExistingPlanComparisonControl(this.planControl, true);
        list.SetTitle(StringLookup.fg(14415));
        list.LoadItems(findings.SelectMany(finding => finding.Value).OrderByDescending(row => row.GetAmount()).ToList());
    }
}
