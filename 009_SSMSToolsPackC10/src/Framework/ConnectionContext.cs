using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The active query window's connection as the features ask for it (Shell.WindowProvider, Addin.ConnectionManager,
/// Context.Connections, Tie.ConnectionManager).
/// </summary>
public class ConnectionContext
{
	private readonly C10Host host;

	internal ConnectionContext(C10Host host)
	{
		this.host = host;
	}

	public UIConnectionInfo CurrentUIConnectionInfo => this.host.ActiveEditor?.Connection;

	public UIConnectionInfo CurrentConnection => CurrentUIConnectionInfo;

	public UIConnectionInfo UIConnectionInfo => CurrentUIConnectionInfo;

	/// <summary>The connection of the active window (this context), or null when it has none.</summary>
	public ConnectionContext CurrentlyActiveWndConnectionInfo => CurrentUIConnectionInfo == null ? null : this;

	/// <summary>A query window connects to one server here, never to a group.</summary>
	public UIConnectionGroupInfo CurrentUIConnectionGroupInfo => null;

	/// <summary>The active window's database as the export dialogs read it.</summary>
	internal DatabaseHost r => DatabaseHost.r;

	/// <summary>The database the active window is connected to.</summary>
	public string DatabaseName => CurrentUIConnectionInfo?.AdvancedOptions["DATABASE"];

	/// <summary>A connection string to the active window's server and database.</summary>
	public string ConnectionString
	{
		get
		{
			UIConnectionInfo info = CurrentUIConnectionInfo;
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder { DataSource = info.ServerName, ApplicationName = "SSMS Tools Pack" };
			if (!string.IsNullOrEmpty(DatabaseName))
			{
				builder.InitialCatalog = DatabaseName;
			}
			if (info.AuthenticationType == 1)
			{
				builder.UserID = info.UserName;
				builder.Password = info.Password;
			}
			else
			{
				builder.IntegratedSecurity = true;
			}
			return builder.ConnectionString;
		}
	}

	/// <summary>Hands a connection to a job of the formatter.</summary>
	public void SetConnection(UIConnectionInfo connection, Couple worker)
	{
		worker.Argument = connection;
	}

	/// <summary>The active query window's tab (where the connection's colour strip is shown).</summary>
	public Control CurrentTabSessionInfo => this.host.ActiveEditor;
}
