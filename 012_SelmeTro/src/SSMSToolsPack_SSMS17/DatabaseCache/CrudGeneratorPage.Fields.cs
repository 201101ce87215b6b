using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The other half of <see cref="CrudGeneratorPage"/>: reads the columns of the table selected in Object Explorer
/// over the active window's connection and writes its four CRUD procedures (select by key, insert, update by key,
/// delete by key; the key is the first column), named by the template's prefix and suffix.
/// </summary>
public partial class CrudGeneratorPage
{
	private readonly Template template = new Template();

	// The command: the procedures of the table selected in Object Explorer, read by RunBackgroundWork, go into the active window.
	private bool GenerateProcedures()
	{
		return new SelmeTroTriple(RunBackgroundWork, InsertIntoActiveDocument, null).RunNow();
	}

	private string ReadFields(SelmeTroTriple worker)
	{
		UIConnectionInfo connection = SSMS.Editor.CurrentConnection;
		string selected = b.u.n.SelectedNode?.Text;
		if (connection == null || string.IsNullOrEmpty(selected))
		{
			return "";
		}
		string[] parts = selected.Split('.');
		string schema = parts.Length > 1 ? parts[0].Trim('[', ']') : "dbo";
		string table = parts[parts.Length - 1].Trim('[', ']');
		var columns = new List<KeyValuePair<string, string>>();
		using (var sql = new SqlConnection(TableCache.ConnectionString(connection)))
		using (var command = new SqlCommand("SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = @schema AND TABLE_NAME = @table ORDER BY ORDINAL_POSITION", sql))
		{
			command.Parameters.AddWithValue("@schema", schema);
			command.Parameters.AddWithValue("@table", table);
			sql.Open();
			using (var reader = command.ExecuteReader())
			{
				while (reader.Read() && !worker.CancellationPending)
				{
					string type = reader.GetString(1);
					if (!reader.IsDBNull(2))
					{
						int length = reader.GetInt32(2);
						type += "(" + (length < 0 ? "max" : length.ToString()) + ")";
					}
					columns.Add(new KeyValuePair<string, string>(reader.GetString(0), type));
				}
			}
		}
		return columns.Count == 0 ? "" : BuildProcedures(schema, table, columns);
	}

	private string BuildProcedures(string schema, string table, IList<KeyValuePair<string, string>> columns)
	{
		string target = "[" + schema + "].[" + table + "]";
		var key = columns[0];
		string parameters = string.Join("," + System.Environment.NewLine, columns.Select(c => "    @" + c.Key + " " + c.Value));
		string names = string.Join(", ", columns.Select(c => "[" + c.Key + "]"));
		string values = string.Join(", ", columns.Select(c => "@" + c.Key));
		string assignments = string.Join(", ", columns.Skip(1).Select(c => "[" + c.Key + "] = @" + c.Key));
		string where = "WHERE [" + key.Key + "] = @" + key.Key;
		var script = new StringBuilder();
		Append(script, template.Select.Prefix, template.Select.Suffix, schema, table, "Select", "    @" + key.Key + " " + key.Value, "SELECT " + names + " FROM " + target + " " + where + ";");
		Append(script, template.Insert.Prefix, template.Insert.Suffix, schema, table, "Insert", parameters, "INSERT INTO " + target + " (" + names + ") VALUES (" + values + ");");
		Append(script, template.Update.Prefix, template.Update.Suffix, schema, table, "Update", parameters, "UPDATE " + target + " SET " + assignments + " " + where + ";");
		Append(script, template.Delete.Prefix, template.Delete.Suffix, schema, table, "Delete", "    @" + key.Key + " " + key.Value, "DELETE FROM " + target + " " + where + ";");
		return script.ToString();
	}

	private static void Append(StringBuilder script, string prefix, string suffix, string schema, string table, string action, string parameters, string body)
	{
		script.AppendLine("CREATE PROCEDURE [" + schema + "].[" + prefix + table + "_" + action + suffix + "]")
			.AppendLine(parameters)
			.AppendLine("AS")
			.AppendLine("BEGIN")
			.AppendLine("    SET NOCOUNT ON;")
			.AppendLine("    " + body)
			.AppendLine("END")
			.AppendLine("GO")
			.AppendLine();
	}
}
