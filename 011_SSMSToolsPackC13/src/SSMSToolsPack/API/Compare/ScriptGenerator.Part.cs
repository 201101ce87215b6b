using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The rest of C13ScriptGenerator, the smart search's queries: <c>p</c> the databases of the connection's server,
/// <c>q</c> its databases ("Server") with the tables that match the schema and table filters ("ServerEx", related by
/// "childrows"/"MyRelation"), <c>j</c> the number of rows per column of one table whose value matches the search text.
/// </summary>
public partial class C13ScriptGenerator
{
    /// <summary>Opens the smart search for the active query window's server (its Connect button lists the server's databases).</summary>
    private bool ShowSmartSearch()
    {
        using (SearchSettingsForm form = new SearchSettingsForm(this, base.b.z.f))
        {
            form.ShowDialog();
        }
        return true;
    }

    internal IList<string> p(UIConnectionInfo connectionInfo)
    {
        List<string> names = new List<string>();
        using (SqlConnection connection = Open(connectionInfo, "master"))
        using (SqlCommand command = new SqlCommand("SELECT name FROM sys.databases WHERE state = 0 ORDER BY name", connection))
        using (SqlDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                names.Add(reader.GetString(0));
            }
        }
        return names;
    }

    internal DataSet q(ExportProgress progress, UIConnectionInfo connectionInfo, string searchText, string searchSchema, string searchTable, bool includeSystem)
    {
        DataSet result = new DataSet();
        DataTable databases = result.Tables.Add("Server");
        databases.Columns.Add("Include", typeof(bool));
        databases.Columns.Add("Name", typeof(string));
        databases.Columns.Add("DatabaseName", typeof(string));
        databases.Columns.Add("ServerName", typeof(string));
        databases.Columns.Add("Type", typeof(string));
        DataTable tables = result.Tables.Add("ServerEx");
        tables.Columns.Add("Include", typeof(bool));
        tables.Columns.Add("ParentName", typeof(string));
        tables.Columns.Add("DatabaseName", typeof(string));
        tables.Columns.Add("ServerName", typeof(string));
        tables.Columns.Add("Name", typeof(string));
        tables.Columns.Add("TypeId", typeof(int));
        result.Relations.Add("childrows", databases.Columns["DatabaseName"], tables.Columns["DatabaseName"], false);
        result.Relations.Add("MyRelation", databases.Columns["DatabaseName"], tables.Columns["DatabaseName"], false);
        foreach (string database in p(connectionInfo))
        {
            if (progress.CancellationPending)
            {
                break;
            }
            bool system = new[] { "master", "model", "msdb", "tempdb" }.Contains(database);
            if (system && !includeSystem)
            {
                continue;
            }
            databases.Rows.Add(true, connectionInfo.ServerName, database, connectionInfo.ServerName, system ? "S" : "U");
            using (SqlConnection connection = Open(connectionInfo, database))
            using (SqlCommand command = new SqlCommand(
                "SELECT TABLE_SCHEMA + '.' + TABLE_NAME, DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS " +
                "WHERE TABLE_SCHEMA LIKE @schema AND TABLE_NAME LIKE @table ORDER BY TABLE_SCHEMA, TABLE_NAME", connection))
            {
                command.Parameters.AddWithValue("@schema", string.IsNullOrEmpty(searchSchema) ? "%" : searchSchema);
                command.Parameters.AddWithValue("@table", string.IsNullOrEmpty(searchTable) ? "%" : searchTable);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tables.Rows.Add(true, database, database, connectionInfo.ServerName, reader.GetString(0), InsertStatement_GetTypeName(reader.GetString(1)));
                    }
                }
            }
        }
        return result;
    }

    /// <summary>For one table (a "ServerEx" row): per column the number of rows whose value is the search text.</summary>
    private DataTable j(ServerEntry entry, DataRow row, ExportProgress progress, int rowIndex, int rowCount)
    {
        string database = row["DatabaseName"].ToString();
        string table = row["Name"].ToString();
        UIConnectionInfo connectionInfo = entry.Owner.c;
        List<string> columns = new List<string>();
        using (SqlConnection connection = Open(connectionInfo, database))
        {
            using (SqlCommand command = new SqlCommand("SELECT name FROM sys.columns WHERE object_id = OBJECT_ID(@table) AND system_type_id IN (35, 99, 167, 175, 231, 239)", connection))
            {
                command.Parameters.AddWithValue("@table", table);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns.Add(reader.GetString(0));
                    }
                }
            }
            if (columns.Count == 0 || progress.CancellationPending)
            {
                return null;
            }
            string counts = string.Join(", ", columns.Select(c => "SUM(CASE WHEN CAST([" + c + "] AS nvarchar(max)) = @text THEN 1 ELSE 0 END) AS [" + c + "]"));
            using (SqlDataAdapter adapter = new SqlDataAdapter(
                "SELECT DB_NAME() AS DatabaseName, PARSENAME(@table, 2) AS SchemaName, PARSENAME(@table, 1) AS TableName, GETDATE() AS SearchDate, " + counts + " FROM " + table, connection))
            {
                adapter.SelectCommand.Parameters.AddWithValue("@table", table);
                adapter.SelectCommand.Parameters.AddWithValue("@text", entry.Name ?? "");
                DataTable found = new DataTable();
                adapter.Fill(found);
                return GenerateDataTable(found);
            }
        }
    }

    private static SqlConnection Open(UIConnectionInfo connectionInfo, string database)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
        {
            DataSource = connectionInfo.ServerName,
            InitialCatalog = database ?? UIConnectionInfoUtil.GetDatabaseName(connectionInfo),
            IntegratedSecurity = string.IsNullOrEmpty(connectionInfo.UserName)
        };
        if (!builder.IntegratedSecurity)
        {
            builder.UserID = connectionInfo.UserName;
            builder.Password = connectionInfo.Password;
        }
        SqlConnection connection = new SqlConnection(builder.ConnectionString);
        connection.Open();
        return connection;
    }
}
