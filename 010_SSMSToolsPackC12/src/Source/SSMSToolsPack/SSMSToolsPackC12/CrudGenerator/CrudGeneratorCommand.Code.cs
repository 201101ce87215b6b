using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The CRUD generator's start (its Tools command) and the code: for the table selected in the active query window,
/// read from its server, the four procedures that insert, select, update and delete one row by its key.
/// </summary>
public partial class CrudGeneratorCommand
{
    protected internal override void Start()
    {
        replacementTextsPage = Host.Pack<ReplacementTextsPage>();
        CreateAddToolbar();
    }

    /// <summary>Generates the procedures into a new query window (the options dialog's Generate button).</summary>
    public bool Generate()
    {
        Triple worker = new Triple();
        return ProcessInBackground(worker) && worker.f != null && InsertTextIntoDocument(worker);
    }

    private string GetCode(Triple worker)
    {
        TextDocument document = C12Link.GetTextDocument(Host.Dte.ActiveWindow);
        ServerConnectionInfo info = new ServerConnectionInfo { UiConnectionInfo = Host.Editor.ConnectionInfo };
        string table = document == null ? "" : document.Selection.Text.Trim();
        if (info.UiConnectionInfo == null || table.Length == 0)
        {
            return null;
        }
        info.Server = info.UiConnectionInfo.ServerName;
        info.Database = UIConnectionInfoUtil.GetDatabaseName(info.UiConnectionInfo);
        string[] parts = table.Replace("[", "").Replace("]", "").Split('.');
        string schema = parts.Length > 1 ? parts[parts.Length - 2] : "dbo";
        string name = parts[parts.Length - 1];
        List<string[]> columns = new List<string[]>();
        using (SqlConnection connection = SqlConnections.Open(info.UiConnectionInfo, info.Database))
        using (SqlCommand command = new SqlCommand(
            "SELECT c.COLUMN_NAME, c.DATA_TYPE, ISNULL(c.NUMERIC_PRECISION, 0), ISNULL(c.NUMERIC_SCALE, ISNULL(c.DATETIME_PRECISION, 0)), ISNULL(c.CHARACTER_MAXIMUM_LENGTH, 0), " +
            "CASE WHEN k.COLUMN_NAME IS NULL THEN 0 ELSE 1 END, COLUMNPROPERTY(OBJECT_ID(QUOTENAME(c.TABLE_SCHEMA) + '.' + QUOTENAME(c.TABLE_NAME)), c.COLUMN_NAME, 'IsIdentity') " +
            "FROM INFORMATION_SCHEMA.COLUMNS c LEFT JOIN (SELECT u.TABLE_SCHEMA, u.TABLE_NAME, u.COLUMN_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS t " +
            "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE u ON u.CONSTRAINT_NAME = t.CONSTRAINT_NAME AND u.TABLE_SCHEMA = t.TABLE_SCHEMA WHERE t.CONSTRAINT_TYPE = 'PRIMARY KEY') k " +
            "ON k.TABLE_SCHEMA = c.TABLE_SCHEMA AND k.TABLE_NAME = c.TABLE_NAME AND k.COLUMN_NAME = c.COLUMN_NAME " +
            "WHERE c.TABLE_SCHEMA = @schema AND c.TABLE_NAME = @name ORDER BY c.ORDINAL_POSITION", connection))
        {
            command.Parameters.AddWithValue("@schema", schema);
            command.Parameters.AddWithValue("@name", name);
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string type = reader.GetString(1);
                    string size = GetTypeSizeText(type, System.Convert.ToInt32(reader[2]), System.Convert.ToInt32(reader[3]), System.Convert.ToInt32(reader[4]));
                    columns.Add(new[] { reader.GetString(0), type + size, reader[5].ToString(), System.Convert.ToString(reader[6]) });
                }
            }
        }
        if (columns.Count == 0)
        {
            return null;
        }
        string target = "[" + schema + "].[" + name + "]";
        List<string[]> keys = columns.Where(c => c[2] == "1").ToList();
        if (keys.Count == 0)
        {
            keys = columns.Take(1).ToList();
        }
        List<string[]> values = columns.Where(c => c[3] != "1").ToList();
        System.Func<IEnumerable<string[]>, string> parameters = list => string.Join("," + System.Environment.NewLine + "    ", list.Select(c => "@" + c[0] + " " + c[1]));
        string where = " WHERE " + string.Join(" AND ", keys.Select(c => "[" + c[0] + "] = @" + c[0]));
        StringBuilder code = new StringBuilder();
        code.AppendLine("CREATE PROCEDURE [" + schema + "].[usp_" + name + "_Insert]").AppendLine("    " + parameters(values)).AppendLine("AS")
            .AppendLine("INSERT INTO " + target + " (" + string.Join(", ", values.Select(c => "[" + c[0] + "]")) + ")")
            .AppendLine("VALUES (" + string.Join(", ", values.Select(c => "@" + c[0])) + ")").AppendLine("GO").AppendLine();
        code.AppendLine("CREATE PROCEDURE [" + schema + "].[usp_" + name + "_Select]").AppendLine("    " + parameters(keys)).AppendLine("AS")
            .AppendLine("SELECT " + string.Join(", ", columns.Select(c => "[" + c[0] + "]")) + " FROM " + target + where).AppendLine("GO").AppendLine();
        code.AppendLine("CREATE PROCEDURE [" + schema + "].[usp_" + name + "_Update]").AppendLine("    " + parameters(keys.Union(values))).AppendLine("AS")
            .AppendLine("UPDATE " + target + " SET " + string.Join(", ", values.Except(keys).Select(c => "[" + c[0] + "] = @" + c[0])) + where).AppendLine("GO").AppendLine();
        code.AppendLine("CREATE PROCEDURE [" + schema + "].[usp_" + name + "_Delete]").AppendLine("    " + parameters(keys)).AppendLine("AS")
            .AppendLine("DELETE FROM " + target + where).AppendLine("GO");
        return code.ToString();
    }
}
