using System.Collections.Generic;

/// <summary>
/// The rest of ExcelExportForm: created either with targets to choose from (the grids of the results pane) or with
/// none (then the query text box and the active connection are the target); <c>b</c> lists the targets.
/// </summary>
public partial class ExcelExportForm
{
    private readonly List<TargetInfo> targets;

    internal ExcelExportForm(IEnumerable<TargetInfo> targets)
    {
        this.targets = targets == null ? null : new List<TargetInfo>(targets);
        useTargetList = this.targets != null;
        InitializeComponent();
        InitializeSelection();
    }

    private void b()
    {
        targetsListBox.Items.Clear();
        foreach (TargetInfo target in targets)
        {
            targetsListBox.Items.Add(target, true);
        }
    }
}
