using System.Text;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

/// <summary>
/// The rest of ToolsMenuInstaller: the command runs the active query's text (or its selection) on the databases
/// chosen in the dialog: one new query window with a USE batch per database (and a progress PRINT when asked),
/// executed at once when "execute" is chosen.
/// </summary>
public partial class ToolsMenuInstaller
{
	private bool OnCommandClick()
	{
		TextDocument document = Tie.GetTextDocument(Host.Dte.ActiveWindow);
		if (document == null || Host.WindowProvider.CurrentUIConnectionInfo == null)
		{
			MessageBox.Show(Tie.Owner, "Open a connected query window first.", "Run script on multiple targets", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
		string script = document.Selection.IsEmpty ? document.StartPoint.CreateEditPoint().GetText(document.EndPoint) : document.Selection.Text;
		Server server = new Server(new ServerConnection { ConnectionString = Host.WindowProvider.ConnectionString });
		using (RunScriptForm form = new RunScriptForm(server))
		{
			if (form.ShowDialog(Tie.Owner) != DialogResult.OK)
			{
				return false;
			}
			StringBuilder batches = new StringBuilder();
			int index = 0;
			foreach (TargetLabel target in form.GetCheckedDatabases())
			{
				index++;
				batches.AppendLine("USE [" + target.GetDatabase().Replace("]", "]]") + "]").AppendLine("GO");
				if (form.IsAddProgressChecked())
				{
					batches.AppendLine("PRINT '" + index + ": " + target.GetDatabase().Replace("'", "''") + "'");
				}
				batches.AppendLine(script).AppendLine("GO");
			}
			Host.Dte.ExecuteCommand("File.NewQuery", "");
			Tie.GetTextDocument(Host.Dte.ActiveWindow).EndPoint.CreateEditPoint().Insert(batches.ToString());
			if (form.IsExecuteAllChecked())
			{
				Host.Dte.ExecuteCommand("Query.Execute", "");
			}
		}
		return true;
	}
}
