using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>The rest of EpaMenuCommands: the plan shown in the active query window, to be analysed.</summary>
public partial class EpaMenuCommands
{
	/// <summary>A mapper over the active window's execution plan, or null when it shows none.</summary>
	private ShowPlanNodeMapper c()
	{
		SqlScriptEditorControl editor = Host.ActiveEditor;
		if (editor == null || editor.PlanNodes.Count == 0)
		{
			return null;
		}
		return new ShowPlanNodeMapper(editor.PlanNodes, editor.PlanControl);
	}
}
