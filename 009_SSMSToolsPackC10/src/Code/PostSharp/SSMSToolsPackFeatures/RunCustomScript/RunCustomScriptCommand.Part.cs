using System.Collections.Generic;
using EnvDTE;
using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// The rest of CustomScriptManager: the placeholders a script may use, a command per saved script, and running a
/// script (in a new query window, executed when the script says so).
/// </summary>
public partial class CustomScriptManager
{
	/// <summary>Registers the placeholders and one command per saved script (its click runs ExecuteCommand).</summary>
	private void AddScriptCommands()
	{
		Commands = new List<ScriptPlaceholder>
		{
			new ScriptPlaceholder(SSMSToolsPackFeatures.Properties.Resources.RunCustomScriptSpecialArgumentCurrentQueryWindow, "", () => Tie.GetTextDocument(AddIn.Dte.ActiveWindow)?.Selection.Text ?? ""),
			new ScriptPlaceholder("$server$", "", () => AddIn.ConnectionManager.CurrentConnection?.ServerName ?? ""),
			new ScriptPlaceholder("$database$", "", () => AddIn.ConnectionManager.DatabaseName ?? ""),
		};
		for (int i = 0; i < RunCustomScriptSettings.Current.ScriptNames.Count; i++)
		{
			string name = RunCustomScriptSettings.Current.ScriptNames[i];
			Binding binding = AddIn.Menus.CreateCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "CustomScript" + i, name, name, 0, "");
			binding.AddControl(AddIn.Menus.ToolsMenu);
			binding.SetHandler(() =>
			{
				this.ExecuteCommand(name);
				return true;
			});
		}
	}

	/// <summary>Opens the script in a new query window, and executes it when it is to run.</summary>
	private void RunScript(ScriptEntry entry)
	{
		AddIn.Dte.ExecuteCommand("File.NewQuery", "");
		TextDocument document = Tie.GetTextDocument(AddIn.Dte.ActiveWindow);
		document.EndPoint.CreateEditPoint().Insert(entry.GetSql());
		if (entry.GetRunScript())
		{
			AddIn.Dte.ExecuteCommand("Query.Execute", "");
		}
	}
}
