using System.Data.SqlClient;

/// <summary>
/// The active query window's database as the export dialogs read it: i() its name, k() its server, o() a
/// connection to it.
/// </summary>
internal sealed class DatabaseHost
{
	internal static DatabaseHost r { get; } = new DatabaseHost();

	internal string i()
	{
		return C10Host.Current.WindowProvider.DatabaseName;
	}

	internal string k()
	{
		return C10Host.Current.WindowProvider.CurrentUIConnectionInfo?.ServerName;
	}

	internal SqlConnection o()
	{
		return new SqlConnection(C10Host.Current.WindowProvider.ConnectionString);
	}
}
