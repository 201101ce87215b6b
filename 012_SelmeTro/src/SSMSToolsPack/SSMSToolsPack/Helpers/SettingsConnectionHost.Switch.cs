using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The fourth part of <see cref="SettingsConnectionHost"/>: the switch-connection panel (<see cref="ServerListPanel"/>),
/// one entry for each connection of the open query windows, in the colour of its window's strip; an entry opens a query window on
/// its connection or switches the active query window to it.
/// </summary>
public partial class SettingsConnectionHost
{
	private bool ShowSwitchConnection()
	{
		using (Form form = new Form { Name = "SwitchConnectionForm", Text = "Switch Connection", Size = new Size(440, 360), StartPosition = FormStartPosition.CenterParent })
		{
			ServerListPanel panel = new ServerListPanel { Dock = DockStyle.Fill };
			foreach (SqlScriptEditorControl editor in OpenEditors())
			{
				panel.AddServer(new ServerInfo(editor.Connection, WindowColorizer.FindVisibleControlColor(editor)));
			}
			panel.ServerSelected += (sender, e) => form.Close();
			form.Controls.Add(panel);
			form.ShowDialog(Doublet.MainWindow);
		}
		return true;
	}

	// The query windows with a connection, one for each server, database and user.
	private IEnumerable<SqlScriptEditorControl> OpenEditors()
	{
		return b.Dte.Windows.Cast<EnvDTE.Window>()
			.Select(window => window.Object as SqlScriptEditorControl)
			.Where(editor => editor?.Connection != null)
			.GroupBy(editor => editor.Connection.ServerName + "/" + UIConnectionInfoUtil.GetDatabaseName(editor.Connection) + "/" + editor.Connection.UserName)
			.Select(group => group.First());
	}
}
