using System;
using System.Data;
using System.Linq;

/// <summary>
/// The rest of ScriptGenerator: with several databases, the objects selected in the first one (by schema and
/// name) are the ones searched in each.
/// </summary>
public partial class ScriptGenerator
{
	private void ApplySelectionToAllDatabases(RegisteredServerNode node)
	{
		RegisteredServerNode first = node.Group.Databases[0];
		if (first != node && first.Data != null)
		{
			DataTable source = first.Data.Tables[StringLookup.Get(5596)];
			foreach (DataRow row in node.Data.Tables[StringLookup.Get(5596)].Rows)
			{
				DataRow match = source.Rows.Cast<DataRow>().FirstOrDefault(r => Equals(r[StringLookup.Get(465)], row[StringLookup.Get(465)]) && Equals(r[StringLookup.Get(476)], row[StringLookup.Get(476)]));
				row[StringLookup.Get(5693)] = match != null && Convert.ToBoolean(match[StringLookup.Get(5693)]);
			}
		}
		RemoveUnselectedObjects(node);
	}
}

/// <summary>
/// The command of ScriptGenerator: the search text from the dialog, searched in every table of the active window's
/// database; the script of what was found (SELECT, and UPDATE when asked) opens in a new query window.
/// </summary>
public partial class ScriptGenerator
{
	private bool SearchAllTables()
	{
		using (SearchDataDialog dialog = new SearchDataDialog())
		{
			if (dialog.ShowDialog(Tie.Owner) != System.Windows.Forms.DialogResult.OK || Host.WindowProvider.CurrentUIConnectionInfo == null)
			{
				return false;
			}
			ServerGroupNode group = new ServerGroupNode
			{
				Name = Host.WindowProvider.CurrentUIConnectionInfo.ServerName,
				ConnectionInfo = Host.WindowProvider.CurrentUIConnectionInfo,
				ConnectionString = Host.WindowProvider.ConnectionString,
				Options = new SearchDataOptions { SearchText = dialog.SearchTextBox.Text, ReplaceText = dialog.ReplaceTextBox.Text, GenerateReplace = dialog.GenerateReplaceCheckBox.Checked, SearchAllObjects = true },
			};
			if (!string.IsNullOrEmpty(Host.WindowProvider.DatabaseName))
			{
				group.Databases.Add(new RegisteredServerNode { Name = Host.WindowProvider.DatabaseName, Group = group });
			}
			ServerGroupInfo info = new ServerGroupInfo { Title = dialog.SearchTextBox.Text, Group = group, IsEnabled = true };
			return new Couple(RunScriptGenerator, ShowResults, info).Run();
		}
	}

	private bool ShowResults(Couple worker)
	{
		ConnectionInfoBuilder result = worker.Argument as ConnectionInfoBuilder;
		if (result == null)
		{
			return false;
		}
		Host.Dte.ExecuteCommand("File.NewQuery", "");
		Tie.GetTextDocument(Host.Dte.ActiveWindow).EndPoint.CreateEditPoint().Insert(result.Builder.ToString());
		return true;
	}
}
