using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The other half of <see cref="WildcardCommandHandler"/>: replaces the star at the caret by the column list of
/// the FROM clause's tables (of the star's table only when it is qualified). Derived tables, common table
/// expressions and table variables bring their columns; the columns of a database table are read over the active
/// window's connection. Tables whose columns cannot be found are listed instead.
/// </summary>
internal sealed partial class WildcardCommandHandler
{
    private bool HandleExpandStar(IVsTextView vsTextView, IVsTextLines vsTextLines, SelectStarExpression star, List<SelmeTroDerivedTableInfo> tables)
    {
        var connection = SelmeTroHost.Current?.SqlWindows.CurrentConnection;
        string qualifier = star.Qualifier == null ? null : string.Join(".", star.Qualifier.Identifiers.Select(i => i.Value)) + ".";
        var sources = qualifier == null ? tables : tables.Where(t => string.Equals(t.RawAlias, qualifier, StringComparison.OrdinalIgnoreCase)).ToList();
        var missing = new List<SelmeTroDerivedTableInfo>();
        var columns = new List<string>();
        bool prefix = qualifier != null || ShouldPrefixAlias(sources.Count);
        foreach (var table in sources)
        {
            var names = table.Columns.Count > 0 ? table.Columns : ReadColumns(connection, table);
            if (names.Count == 0)
            {
                missing.Add(table);
                continue;
            }
            columns.AddRange(names.Select(name => prefix ? table.QuotedAlias + name : name));
        }
        if (missing.Count > 0 || columns.Count == 0)
        {
            ShowColumnResults(missing, connection?.ServerName ?? "", UIConnectionInfoUtil.GetDatabaseName(connection) ?? "");
            return VSConstants.S_OK == 1;
        }
        string text = string.Join(", ", columns);
        IntPtr buffer = Marshal.StringToCoTaskMemUni(text);
        try
        {
            var span = new TextSpan[1];
            vsTextLines.ReplaceLines(star.StartLine - 1, star.StartColumn - 1, star.StartLine - 1, star.StartColumn - 1 + FragmentText.GetFragmentText(star).Length, buffer, text.Length, span);
        }
        finally
        {
            Marshal.FreeCoTaskMem(buffer);
        }
        return true;
    }

    private static List<string> ReadColumns(Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo connection, SelmeTroDerivedTableInfo table)
    {
        var names = new List<string>();
        if (connection == null || !table.IsExplicit || table.ServerName != "")
        {
            return names;
        }
        string objectName = string.Join(".", new[] { table.CatalogName, table.DatabaseName, table.SchemaName }.Where(part => part != ""));
        string catalog = table.LinkedServer != "" ? "[" + table.LinkedServer.Replace("]", "]]") + "]." : "";
        using (var sql = new SqlConnection(TableCache.ConnectionString(connection)))
        using (var command = new SqlCommand("SELECT name FROM " + catalog + "sys.columns WHERE object_id = OBJECT_ID(@name) ORDER BY column_id", sql))
        {
            command.Parameters.AddWithValue("@name", objectName);
            sql.Open();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    names.Add("[" + reader.GetString(0).Replace("]", "]]") + "]");
                }
            }
        }
        return names;
    }
}
