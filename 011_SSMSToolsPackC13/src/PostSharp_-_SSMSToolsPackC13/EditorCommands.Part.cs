using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The rest of EditorCommands: replaces the <c>*</c> under the caret by the column list of the tables of the FROM
/// clause (derived tables and CTEs by the columns the parser found, tables by their columns on the window's connection),
/// each column prefixed with its table's alias when several tables are joined or the star is qualified.
/// </summary>
internal sealed partial class EditorCommands
{
    private bool c(IVsTextView textView, IVsTextLines buffer, SelectStarExpression star, List<ColumnInfo> items)
    {
        string qualifier = star.Qualifier == null ? null : string.Join(".", star.Qualifier.Identifiers.Select(i => i.Value)) + ".";
        List<ColumnInfo> tables = items.Where(t => qualifier == null || string.Equals(t.alias, qualifier, StringComparison.OrdinalIgnoreCase)
            || string.Equals(t.source.Trim('[', ']') + ".", qualifier, StringComparison.OrdinalIgnoreCase)).ToList();
        bool prefix = qualifier != null || tables.Count > 1;
        UIConnectionInfo connection = QueryWindow.Active?.Connection;
        List<string> columns = new List<string>();
        foreach (ColumnInfo table in tables)
        {
            IList<string> names = table.columns.Count > 0 ? table.columns : LookupColumns(connection, table);
            if (names.Count == 0)
            {
                ShowColumnChoices(tables, connection?.ServerName ?? "", connection == null ? "" : UIConnectionInfoUtil.GetDatabaseName(connection));
                return false;
            }
            string alias = table.quotedAlias != "" ? table.quotedAlias : table.source + ".";
            columns.AddRange(names.Select(n => (prefix ? alias : "") + QuoteIdentifier(n)));
        }
        if (columns.Count == 0)
        {
            return false;
        }
        TSqlParserToken first = star.ScriptTokenStream[star.FirstTokenIndex];
        TSqlParserToken last = star.ScriptTokenStream[star.LastTokenIndex];
        buffer.CreateEditPoint(first.Line - 1, first.Column - 1, out object start);
        buffer.CreateEditPoint(last.Line - 1, last.Column - 1 + last.Text.Length, out object end);
        ((EditPoint)start).ReplaceText(end, string.Join(", ", columns), 0);
        return true;
    }

    private static IList<string> LookupColumns(UIConnectionInfo connection, ColumnInfo table)
    {
        List<string> names = new List<string>();
        if (connection == null)
        {
            return names;
        }
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
        {
            DataSource = connection.ServerName,
            InitialCatalog = table.owner != "" ? table.owner : UIConnectionInfoUtil.GetDatabaseName(connection),
            IntegratedSecurity = string.IsNullOrEmpty(connection.UserName)
        };
        if (!builder.IntegratedSecurity)
        {
            builder.UserID = connection.UserName;
            builder.Password = connection.Password;
        }
        using (SqlConnection sql = new SqlConnection(builder.ConnectionString))
        using (SqlCommand command = new SqlCommand(
            "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table AND TABLE_SCHEMA = ISNULL(@schema, SCHEMA_NAME()) ORDER BY ORDINAL_POSITION", sql))
        {
            command.Parameters.AddWithValue("@table", table.source.Trim('[', ']'));
            command.Parameters.AddWithValue("@schema", table.key == "" ? (object)DBNull.Value : table.key);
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
}
