using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The database search's data: the server's databases, the objects of the chosen databases whose name (or
/// definition) holds the text, and for the data search of a group of databases, each database's tables with
/// their searchable columns (and the category of each column's type) and the counts of the text in them.
/// </summary>
public partial class TableExporter
{
    protected internal override void Start()
    {
        Match2 command = Host.Commands.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "SearchDatabases", "Search Databases...", "Search the objects and data of the server's databases", 0, "");
        command.AddToMenu(Host.Menus.ToolsMenu);
        command.SetClickHandler(ShowSearch);
    }

    private bool ShowSearch()
    {
        if (Host.Editor.ConnectionInfo == null)
        {
            return false;
        }
        new C12SearchForm(this, Host.Editor.ConnectionInfo).Show(C12Link.MainWindow);
        return true;
    }

    /// <summary>The flag of an object kind in the search form's filter (tables 1, views 2, procedures 4, functions 8, triggers 16, others 32).</summary>
    internal static int TypeFlag(string typeDesc)
    {
        if (typeDesc.Contains("TABLE") && !typeDesc.Contains("FUNCTION"))
        {
            return 1;
        }
        if (typeDesc == "VIEW")
        {
            return 2;
        }
        if (typeDesc.Contains("PROCEDURE"))
        {
            return 4;
        }
        if (typeDesc.Contains("FUNCTION"))
        {
            return 8;
        }
        return typeDesc.Contains("TRIGGER") ? 16 : 32;
    }

    /// <summary>The online databases of the server.</summary>
    internal IList<string> p(UIConnectionInfo connection)
    {
        return GetServerNames(connection).ToList();
    }

    private IEnumerable<string> GetServerNames(UIConnectionInfo connection)
    {
        List<string> names = new List<string>();
        using (SqlConnection sql = SqlConnections.Open(connection, "master"))
        using (SqlCommand command = new SqlCommand("SELECT name FROM sys.databases WHERE state = 0 ORDER BY name", sql))
        using (SqlDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                names.Add(reader.GetString(0));
            }
        }
        return names;
    }

    /// <summary>
    /// Searches the databases of the scope (comma separated) for objects whose name holds the text (mode Where,
    /// Contains, RegularExpression by LIKE), or whose name or definition holds it (Everywhere): the DataSet
    /// "Schemas" (per database and schema the count) and "SchemaObjects" (the objects), related by database and schema.
    /// </summary>
    internal DataSet q(Triple worker, UIConnectionInfo connection, string text, string scope, string filter, bool selected)
    {
        DataSet data = new DataSet("Search");
        DataTable schemas = data.Tables.Add("Schemas");
        schemas.Columns.Add("Selected", typeof(bool));
        schemas.Columns.Add("DatabaseName", typeof(string));
        schemas.Columns.Add("SchemaName", typeof(string));
        schemas.Columns.Add("Objects", typeof(int));
        DataTable objects = data.Tables.Add("SchemaObjects");
        objects.Columns.Add("Selected", typeof(bool));
        objects.Columns.Add("DatabaseName", typeof(string));
        objects.Columns.Add("SchemaName", typeof(string));
        objects.Columns.Add("ObjectName", typeof(string));
        objects.Columns.Add("TypeDesc", typeof(string));
        objects.Columns.Add("ObjectId", typeof(int));
        data.Relations.Add("SchemaObjects", new[] { schemas.Columns[1], schemas.Columns[2] }, new[] { objects.Columns[1], objects.Columns[2] });
        bool everywhere = filter != null && filter.StartsWith(Knot.Everywhere.ToString());
        string[] databases = (scope ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < databases.Length; i++)
        {
            if (((BackgroundWorker)worker).CancellationPending)
            {
                break;
            }
            ((BackgroundWorker)worker).ReportProgress(100 * i / databases.Length);
            using (SqlConnection sql = SqlConnections.Open(connection, databases[i]))
            using (SqlCommand command = new SqlCommand(
                "SELECT s.name, o.name, o.type_desc, o.object_id FROM sys.objects o JOIN sys.schemas s ON s.schema_id = o.schema_id " +
                "WHERE o.is_ms_shipped = 0 AND (o.name LIKE @text" + (everywhere ? " OR OBJECT_DEFINITION(o.object_id) LIKE @text" : "") + ") ORDER BY s.name, o.name", sql))
            {
                command.Parameters.AddWithValue("@text", "%" + text + "%");
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        objects.Rows.Add(selected, databases[i], reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));
                    }
                }
            }
        }
        foreach (var group in objects.Rows.Cast<DataRow>().GroupBy(r => new { Database = (string)r[1], Schema = (string)r[2] }))
        {
            schemas.Rows.Add(selected, group.Key.Database, group.Key.Schema, group.Count());
        }
        return data;
    }

    /// <summary>
    /// The tables of a database and their searchable columns (name, type category), related; every table starts
    /// unchanged and matching.
    /// </summary>
    private DataSet LoadResults(Triple worker, UIConnectionInfo connection, string database, string serverName, string query, bool keepUnchanged)
    {
        DataSet results = new DataSet(database);
        DataTable tables = results.Tables.Add(StringTable.Get(28172));
        tables.Columns.Add(StringTable.Get(26969), typeof(string));
        tables.Columns.Add(StringTable.Get(26964), typeof(string));
        tables.Columns.Add(StringTable.Get(27041), typeof(string));
        tables.Columns.Add(StringTable.Get(28189), typeof(string));
        tables.Columns.Add(StringTable.Get(28653), typeof(bool));
        DataTable columns = results.Tables.Add(StringTable.Get(28181));
        columns.Columns.Add(StringTable.Get(26964), typeof(string));
        columns.Columns.Add(StringTable.Get(27041), typeof(string));
        columns.Columns.Add(StringTable.Get(26800), typeof(string));
        columns.Columns.Add(StringTable.Get(26784), typeof(int));
        columns.Columns.Add(StringTable.Get(28220), typeof(int));
        columns.Columns.Add(StringTable.Get(28653), typeof(bool));
        results.Relations.Add(StringTable.Get(28204), new[] { tables.Columns[1], tables.Columns[2] }, new[] { columns.Columns[0], columns.Columns[1] });
        using (SqlConnection sql = SqlConnections.Open(connection, database))
        using (SqlCommand command = new SqlCommand(query ??
            "SELECT TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS c WHERE EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES t " +
            "WHERE t.TABLE_SCHEMA = c.TABLE_SCHEMA AND t.TABLE_NAME = c.TABLE_NAME AND t.TABLE_TYPE = 'BASE TABLE') ORDER BY TABLE_SCHEMA, TABLE_NAME, ORDINAL_POSITION", sql))
        using (SqlDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                string schema = reader.GetString(0);
                string table = reader.GetString(1);
                if (!tables.Rows.Cast<DataRow>().Any(r => (string)r[1] == schema && (string)r[2] == table))
                {
                    tables.Rows.Add(database, schema, table, StringTable.Get(28193), true);
                }
                int type = GetChangeType(reader.GetString(3));
                columns.Rows.Add(schema, table, reader.GetString(2), type, type, true);
            }
        }
        return results;
    }

    /// <summary>Counts the text in the table's columns (the script BuildScript makes) and unpivots the counts found.</summary>
    private DataTable GetChanges(C12ServerEntry entry, DataRow table, Triple worker, int index, int total)
    {
        string objectName = "[" + table[1] + "].[" + table[2] + "]";
        IList<DataRow> columns = table.GetChildRows(StringTable.Get(28204));
        if (columns.Count == 0)
        {
            return null;
        }
        string script = BuildScript("t", objectName, entry.EntryName, entry.ServerName ?? entry.EntryName, entry.Group.Settings.IsDirty, columns);
        DataTable counts = new DataTable();
        using (SqlConnection sql = SqlConnections.Open(entry.Group.ConnectionInfo, entry.EntryName))
        using (SqlDataAdapter adapter = new SqlDataAdapter(script, sql))
        {
            adapter.SelectCommand.Parameters.AddWithValue("@text", entry.Query ?? "");
            adapter.Fill(counts);
        }
        return counts.Rows.Count == 0 ? null : UnpivotCounts(counts);
    }
}
