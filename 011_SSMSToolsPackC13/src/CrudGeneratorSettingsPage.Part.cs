using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.CrudGenerator;

/// <summary>
/// The rest of CrudGeneratorSettingsPage: the SELECT, INSERT, UPDATE and DELETE procedures of the table selected in
/// Object Explorer, made from the templates of the settings and the table's columns (primary key columns in the WHERE).
/// </summary>
public partial class CrudGeneratorSettingsPage
{
    private string ProcessCrudGeneration(ExportProgress worker)
    {
        CRUDGeneratorSettings options = CRUDGeneratorSettings.Instance();
        if (base.ObjectExplorerService.SelectedConnection == null || base.ObjectExplorerService.SelectedTable == null)
        {
            throw new System.InvalidOperationException("Select a table in Object Explorer first.");
        }
        string[] parts = base.ObjectExplorerService.SelectedTable.Split('.');
        string schema = parts.Length > 1 ? parts[0] : "dbo";
        string table = parts[parts.Length - 1];
        List<CrudColumn> columns = ReadColumns(base.ObjectExplorerService.SelectedConnection, base.ObjectExplorerService.SelectedDatabase, schema, table);
        StringBuilder script = new StringBuilder();
        if (options.CreateSprocSelect)
        {
            script.Append(Fill(options.SelectTemplate, options.SelectPrefix + table + options.SelectSuffix, schema, table, columns, columns.Where(c => c.IsKey)));
        }
        if (options.CreateSprocInsert)
        {
            script.Append(Fill(options.InsertTemplate, options.InsertPrefix + table + options.InsertSuffix, schema, table, columns, columns.Where(c => !c.IsIdentity)));
        }
        if (options.CreateSprocUpdate)
        {
            script.Append(Fill(options.UpdateTemplate, options.UpdatePrefix + table + options.UpdateSuffix, schema, table, columns, columns));
        }
        if (options.CreateSprocDelete)
        {
            script.Append(Fill(options.DeleteTemplate, options.DeletePrefix + table + options.DeleteSuffix, schema, table, columns, columns.Where(c => c.IsKey)));
        }
        return script.ToString();
    }

    private static string Fill(string template, string procName, string schema, string table, List<CrudColumn> columns, IEnumerable<CrudColumn> parameters)
    {
        IEnumerable<CrudColumn> keys = columns.Where(c => c.IsKey);
        IEnumerable<CrudColumn> insertable = columns.Where(c => !c.IsIdentity);
        return template
            .Replace("|schema|", schema)
            .Replace("|procName|", procName)
            .Replace("|tableName|", table)
            .Replace("|inputParams|", string.Join(",\r\n", parameters.Select(c => "    @" + c.Name + " " + c.Type)))
            .Replace("|columnList|", string.Join(", ", columns.Select(c => "[" + c.Name + "]")))
            .Replace("|selectColumnList|", string.Join(", ", columns.Select(c => "[" + c.Name + "]")))
            .Replace("|insertColumnList|", string.Join(", ", insertable.Select(c => "[" + c.Name + "]")))
            .Replace("|values|", string.Join(", ", insertable.Select(c => "@" + c.Name)))
            .Replace("|updateColumnList|", string.Join(", ", columns.Where(c => !c.IsKey && !c.IsIdentity).Select(c => "[" + c.Name + "] = @" + c.Name)))
            .Replace("|whereStatement|", string.Join(" AND ", keys.Select(c => "[" + c.Name + "] = @" + c.Name)));
    }

    private static List<CrudColumn> ReadColumns(UIConnectionInfo connectionInfo, string database, string schema, string table)
    {
        List<CrudColumn> columns = new List<CrudColumn>();
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
        {
            DataSource = connectionInfo?.ServerName,
            InitialCatalog = database ?? UIConnectionInfoUtil.GetDatabaseName(connectionInfo),
            IntegratedSecurity = string.IsNullOrEmpty(connectionInfo?.UserName),
            ConnectTimeout = CRUDGeneratorSettings.Instance().GeneralCommandTimeout
        };
        using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
        using (SqlCommand command = new SqlCommand(
            "SELECT c.name, TYPE_NAME(c.user_type_id) + CASE WHEN TYPE_NAME(c.user_type_id) IN ('varchar', 'nvarchar', 'char', 'nchar', 'varbinary') " +
            "THEN '(' + CASE WHEN c.max_length = -1 THEN 'max' ELSE CAST(c.max_length / CASE WHEN TYPE_NAME(c.user_type_id) LIKE 'n%' THEN 2 ELSE 1 END AS varchar(10)) END + ')' ELSE '' END, " +
            "c.is_identity, CASE WHEN ic.column_id IS NULL THEN 0 ELSE 1 END " +
            "FROM sys.columns c LEFT JOIN sys.indexes i ON i.object_id = c.object_id AND i.is_primary_key = 1 " +
            "LEFT JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id AND ic.column_id = c.column_id " +
            "WHERE c.object_id = OBJECT_ID(QUOTENAME(@schema) + '.' + QUOTENAME(@table)) ORDER BY c.column_id", connection))
        {
            command.Parameters.AddWithValue("@schema", schema);
            command.Parameters.AddWithValue("@table", table);
            connection.Open();
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add(new CrudColumn(reader.GetString(0), reader.GetString(1), reader.GetBoolean(2), reader.GetInt32(3) == 1));
                }
            }
        }
        return columns;
    }

    private sealed class CrudColumn
    {
        public CrudColumn(string name, string type, bool isIdentity, bool isKey)
        {
            Name = name;
            Type = type;
            IsIdentity = isIdentity;
            IsKey = isKey;
        }

        public string Name { get; }

        public string Type { get; }

        public bool IsIdentity { get; }

        public bool IsKey { get; }
    }
}
