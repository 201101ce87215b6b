using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;

// SMO 181 hands out a Microsoft.Data.SqlClient connection, and a connection string in that client's dialect:
// the System.Data.SqlClient connection string is built from the connection info itself (004's ConnectionFactory,
// 005's and 007's SqlHelper).
public static class SqlClientConnectionString
{
	public static string From(SqlOlapConnectionInfoBase coreConnectionInfo)
	{
		SqlConnectionInfo sqlInfo = (SqlConnectionInfo)coreConnectionInfo;
		SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
		builder.DataSource = sqlInfo.ServerName;
		builder.InitialCatalog = sqlInfo.DatabaseName;
		builder.IntegratedSecurity = sqlInfo.UseIntegratedSecurity;
		if (!sqlInfo.UseIntegratedSecurity)
		{
			builder.UserID = sqlInfo.UserName;
			builder.Password = sqlInfo.Password;
		}
		if (sqlInfo.ConnectionTimeout >= 0)
		{
			// -1: not set (SMO's own string leaves the timeout out then)
			builder.ConnectTimeout = sqlInfo.ConnectionTimeout;
		}
		builder.ApplicationName = sqlInfo.ApplicationName;
		return builder.ConnectionString;
	}
}
