using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The other half of <see cref="SelmeTroExportForm"/>: the form exports the active query window's connection, or the
/// servers registered in SSMS (Registered Servers tree) to choose from.
/// </summary>
public partial class SelmeTroExportForm
{
	private readonly QueryContext queryContext;

	private readonly TreeView registeredServers;

	internal SelmeTroExportForm(SelmeTroHost host, bool multipleServers)
	{
		InitializeComponent();
		this.multipleServers = multipleServers;
		queryContext = new QueryContext(host.SqlWindows.CurrentConnection);
		registeredServers = host.u.RegisteredServers;
	}

	private void LoadServers()
	{
		checkListBoxServers.Items.Clear();
		foreach (System.Windows.Forms.TreeNode group in registeredServers.Nodes)
		{
			foreach (System.Windows.Forms.TreeNode server in group.Nodes)
			{
				checkListBoxServers.Items.Add(new StatementState(1, server.Text, ""));
			}
		}
		labelServersCount.Text = checkListBoxServers.Items.Count.ToString();
	}

	internal sealed class QueryContext
	{
		internal QueryContext(UIConnectionInfo connection)
		{
			Connection = new ConnectionView(connection);
		}

		internal ConnectionView Connection { get; }
	}

	internal sealed class ConnectionView
	{
		private readonly UIConnectionInfo connection;

		internal ConnectionView(UIConnectionInfo connection)
		{
			this.connection = connection;
		}

		internal string GetServerName() => connection?.ServerName ?? "";

		internal string GetDatabaseName() => UIConnectionInfoUtil.GetDatabaseName(connection) ?? "";
	}
}
