using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The other half of <see cref="PageExportForm"/>: the form opens on the active connection, in object mode (the
/// database's tables to choose, from the table cache) or in query mode.
/// </summary>
internal sealed partial class PageExportForm
{
	private readonly SelmeTroHost host;

	internal PageExportForm(SelmeTroHost host, bool objectMode)
	{
		this.host = host;
		this.isObjectMode = objectMode;
		this.InitializeComponent();
		this.ApplyMode();
	}

	private void PopulateObjects()
	{
		this.objectsListBox.Items.Clear();
		var connection = this.host.SqlWindows.CurrentConnection;
		if (connection == null)
		{
			return;
		}
		string database = UIConnectionInfoUtil.GetDatabaseName(connection) ?? "";
		List<string> tables;
		if (this.host.AppManager.Tables.TryGetValue(connection.ServerName + "." + database, out tables))
		{
			foreach (string table in tables)
			{
				this.objectsListBox.Items.Add(new StatementState(1, connection.ServerName, database + "." + table));
			}
		}
	}
}
