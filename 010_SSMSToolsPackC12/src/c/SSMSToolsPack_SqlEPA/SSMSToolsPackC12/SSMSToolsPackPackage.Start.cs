using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The plan analyzer's start (its commands) and the plan it analyzes: the execution plan of the active query
/// window (none when the window shows no plan).
/// </summary>
public partial class SSMSToolsPackPackage
{
    protected internal override void Start()
    {
        CreateCommands();
    }

    private PlanTreeBuilder GetPlanTreeBuilder()
    {
        SqlScriptEditorControl editor = Host.Editor.ActiveEditor;
        if (editor == null || editor.PlanNodes.Count == 0)
        {
            return null;
        }
        return new PlanTreeBuilder(new PlanHost(editor.PlanNodes, editor.PlanControl));
    }
}
