using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// Opens an ADO.NET connection with a query window's connection info (its server, login and a database).
/// </summary>
internal static class SqlConnections
{
    public static SqlConnection Open(UIConnectionInfo connection, string database)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder { DataSource = connection.ServerName, ApplicationName = "SSMS Tools Pack" };
        if (!string.IsNullOrEmpty(database))
        {
            builder.InitialCatalog = database;
        }
        if (connection.AuthenticationType == 0)
        {
            builder.IntegratedSecurity = true;
        }
        else
        {
            builder.UserID = connection.UserName;
            builder.Password = connection.Password;
        }
        SqlConnection sql = new SqlConnection(builder.ConnectionString);
        sql.Open();
        return sql;
    }
}
