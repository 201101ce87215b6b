using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The database table cache: the tables of a connection's database (schema and name), read from the server
/// once and kept by server and database.
/// </summary>
public sealed class TableCache
{
    private readonly Dictionary<string, List<string>> tables = new Dictionary<string, List<string>>();

    public IDictionary<string, List<string>> Tables => tables;

    public static string ConnectionString(UIConnectionInfo connection)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
        {
            DataSource = connection.ServerName,
            InitialCatalog = UIConnectionInfoUtil.GetDatabaseName(connection) ?? "master",
            ApplicationName = "SSMS Tools Pack"
        };
        if (connection.AuthenticationType == 0)
        {
            builder.IntegratedSecurity = true;
        }
        else
        {
            builder.UserID = connection.UserName;
            builder.Password = connection.Password;
        }
        return builder.ConnectionString;
    }

    /// <summary>Reads the tables whose schema and name are like the filters ("" = all) into the cache.</summary>
    public void AddTablesToCache(UIConnectionInfo connection, string schemaFilter, string tableFilter)
    {
        if (connection == null)
        {
            return;
        }
        List<string> names = new List<string>();
        using (SqlConnection sql = new SqlConnection(ConnectionString(connection)))
        using (SqlCommand command = new SqlCommand("SELECT TABLE_SCHEMA, TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' AND TABLE_SCHEMA LIKE @schema AND TABLE_NAME LIKE @table ORDER BY TABLE_SCHEMA, TABLE_NAME", sql))
        {
            command.Parameters.AddWithValue("@schema", schemaFilter + "%");
            command.Parameters.AddWithValue("@table", tableFilter + "%");
            sql.Open();
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    names.Add(reader.GetString(0) + "." + reader.GetString(1));
                }
            }
            tables[connection.ServerName + "." + sql.Database] = names;
        }
    }
}
