using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The other half of <see cref="ReportExporter"/>: the SQL the group search runs. The databases of the group's
/// server; a database's searchable tables and columns (a DataSet: the tables, their columns with their kind and a
/// selected flag, related by table); and the search of one table (its pivot script run, its hits unpivoted).
/// </summary>
public partial class ReportExporter
{
	private const string TablesQuery = "SELECT s.name AS [Schema], t.name AS [Table], CAST(1 AS bit) AS [Selected] FROM sys.tables t JOIN sys.schemas s ON s.schema_id = t.schema_id ORDER BY s.name, t.name";

	private const string ColumnsQuery = "SELECT s.name AS [Schema], t.name AS [Table], c.name AS [Column], TYPE_NAME(c.user_type_id) AS [Type], CAST(1 AS bit) AS [Selected] FROM sys.columns c JOIN sys.tables t ON t.object_id = c.object_id JOIN sys.schemas s ON s.schema_id = t.schema_id ORDER BY s.name, t.name, c.column_id";

	// The command: the databases of the active window's server searched for the window's selected text; the
	// result script goes into a new query window.
	private bool SearchGroupData()
	{
		UIConnectionInfo connection = b.SqlWindows.CurrentConnection;
		string text = Doublet.GetTextDocument(b.Dte.ActiveWindow)?.Selection.Text;
		if (connection == null || string.IsNullOrEmpty(text))
		{
			return false;
		}
		GroupRecord record = new GroupRecord { Name = text, Group = new SelmeTroServerGroup { ConnectionInfo = connection, Label = connection.ServerName } };
		record.Group.ParentGroup = record;
		return new SelmeTroTriple(ExportGroup, ShowScript, record).RunNow();
	}

	private bool ShowScript(SelmeTroTriple worker)
	{
		SelmeTroConnectionStringBuilder output = (SelmeTroConnectionStringBuilder)worker.Payload;
		Doublet.ScriptEditorService.CreateNewBlankScript(Microsoft.SqlServer.Management.UI.VSIntegration.Editors.ScriptType.Sql, output.ConnectionInfo, null);
		Doublet.GetTextDocument(b.Dte.ActiveWindow)?.Selection.Insert(output.Builder.ToString());
		return true;
	}

	// The databases of the server.
	private IEnumerable<string> p(UIConnectionInfo connection)
	{
		List<string> names = new List<string>();
		using (SqlConnection sql = new SqlConnection(TableCache.ConnectionString(connection)))
		using (SqlCommand command = new SqlCommand("SELECT name FROM sys.databases WHERE state = 0 ORDER BY name", sql))
		{
			sql.Open();
			using (SqlDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					names.Add(reader.GetString(0));
				}
			}
		}
		return names;
	}

	// The searchable tables and columns of one database.
	private DataSet q(SelmeTroTriple worker, UIConnectionInfo connection, string database, string serverName, string details, bool locked)
	{
		DataSet data = new DataSet(database);
		using (SqlConnection sql = new SqlConnection(TableCache.ConnectionString(connection)))
		{
			sql.Open();
			if (!string.IsNullOrEmpty(database))
			{
				sql.ChangeDatabase(database);
			}
			new SqlDataAdapter(TablesQuery, sql).Fill(data, StringLookup.GetString(21174));
			new SqlDataAdapter(ColumnsQuery, sql).Fill(data, StringLookup.GetString(21274));
		}
		DataTable columns = data.Tables[StringLookup.GetString(21274)];
		columns.Columns.Add(StringLookup.GetString(21187), typeof(int));
		foreach (DataRow column in columns.Rows)
		{
			column[StringLookup.GetString(21187)] = GetValueKind(column["Type"].ToString());
		}
		DataTable tables = data.Tables[StringLookup.GetString(21174)];
		data.Relations.Add(StringLookup.GetString(21235),
			new[] { tables.Columns["Schema"], tables.Columns["Table"] },
			new[] { columns.Columns["Schema"], columns.Columns["Table"] });
		return data;
	}

	// Searches one table: its pivot script counts the hits of each column; the hits are unpivoted.
	private DataTable j(RegisteredServer server, DataRow row, SelmeTroTriple worker, int processed, int total)
	{
		if (worker.CancellationPending)
		{
			return null;
		}
		IList<DataRow> columns = row.GetChildRows(StringLookup.GetString(21235)).ToList();
		if (columns.Count == 0)
		{
			return null;
		}
		GroupRecord record = server.Group.ParentGroup;
		string alias = "[" + row["Schema"].ToString().Replace("]", "]]") + "].[" + row["Table"].ToString().Replace("]", "]]") + "]";
		string script = BuildPivotScript(alias, record.Name, alias, EscapeLikePattern(record.Name, Dyad.Contains), record.IsLocked, columns);
		DataTable result = new DataTable();
		using (SqlConnection sql = new SqlConnection(TableCache.ConnectionString(server.Group.ConnectionInfo)))
		{
			sql.Open();
			if (!string.IsNullOrEmpty(server.Name))
			{
				sql.ChangeDatabase(server.Name);
			}
			new SqlDataAdapter(script, sql).Fill(result);
		}
		return result.Rows.Count == 0 ? null : UnpivotValues(result);
	}
}
