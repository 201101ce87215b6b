using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

/// <summary>
/// The execution plan the analyzer works on: the plan control's operators and the panel the analyzer's
/// controls go into.
/// </summary>
internal sealed class PlanHost
{
    public PlanHost(IList<NodeDisplay> items, Control contentPanel)
    {
        Items = items;
        ContentPanel = contentPanel;
    }

    public IList<NodeDisplay> Items { get; private set; }

    public Control ContentPanel { get; private set; }
}
