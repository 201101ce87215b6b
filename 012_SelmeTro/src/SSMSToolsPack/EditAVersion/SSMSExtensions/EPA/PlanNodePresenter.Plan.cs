using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

/// <summary>
/// The other half of <see cref="PlanNodePresenter"/>: the plan shown (its operators and the control that hosts
/// the analyzer), and the analysis run when the operator lookup changes: every rule on every operator, the
/// warnings of the chosen operator (or of the whole plan) shown in the notification panel.
/// </summary>
internal sealed partial class PlanNodePresenter
{
    private readonly PlanView view;

    internal PlanNodePresenter(Control host, IEnumerable<NodeDisplay> nodes)
    {
        this.extension = new ExtensionRegistry();
        this.view = new PlanView(host, nodes.Select(this.BuildOperatorInfo).ToList());
        this.InitUC();
    }

    internal PlanView c()
    {
        return this.view;
    }

    private void k(object sender, TextNumberEventArgs e)
    {
        IDictionary<long, IList<ClientProfile>> index = ((ExtensionRegistry)this.extension).BuildIndex(this.view.c);
        NotificationPanel panel = this.GetExecutionPlanAnalyzerControlInternalIfSelected(this.view.d, true);
        long node = e.GetNumber();
        IList<ClientProfile> warnings = index.ContainsKey(node) ? index[node] : index[-1L];
        panel.SetMessage(e.GetText());
        panel.ShowItems(warnings);
        this.GetPanel().Visible = true;
    }

    internal sealed class PlanView
    {
        internal readonly Control d;

        internal readonly IList<SettingsStore> c;

        internal PlanView(Control host, IList<SettingsStore> operators)
        {
            this.d = host;
            this.c = operators;
        }
    }
}
