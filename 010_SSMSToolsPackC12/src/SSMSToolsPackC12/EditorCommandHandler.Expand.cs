using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The editor keys the enhancements watch (TAB and RETURN after a "*"): the key closes the open pop-ups, then
/// expands the star into the columns of the tables it selects from, read from the window's server.
/// </summary>
internal sealed partial class EditorCommandHandler
{
    private readonly C12Host host;

    public EditorCommandHandler(C12Host host)
    {
        this.host = host;
        host.Editor.KeyFilters.Add(HandleKey);
    }

    /// <summary>True when the key was handled (the editor then does not insert it).</summary>
    public bool HandleKey(VSConstants.VSStd2KCmdID commandId, IVsTextView textView, IntPtr variantIn)
    {
        CloseCountdownForms(commandId, textView, variantIn);
        return ExpandStar(commandId, textView, variantIn);
    }

    /// <summary>Replaces the star with the tables' columns; false when no column was found.</summary>
    private bool c(IVsTextView textView, IVsTextLines buffer, SelectStarExpression star, List<DerivedTableInfo> tables)
    {
        UIConnectionInfo connection = host.Editor.ConnectionInfo;
        if (connection == null || tables.Count == 0)
        {
            return false;
        }
        string defaultDatabase = UIConnectionInfoUtil.GetDatabaseName(connection) ?? "master";
        List<string> columns = new List<string>();
        using (SqlConnection sql = SqlConnections.Open(connection, defaultDatabase))
        {
            foreach (DerivedTableInfo table in tables)
            {
                string database = string.IsNullOrEmpty(table.DatabaseName) ? defaultDatabase : table.DatabaseName;
                string prefix = string.IsNullOrEmpty(table.TableAlias) ? QuoteIdentifier(table.ObjectName) : table.TableAlias;
                using (SqlCommand command = new SqlCommand(
                    "SELECT c.name FROM " + QuoteIdentifier(database) + ".sys.columns c WHERE c.object_id = OBJECT_ID(@name) ORDER BY c.column_id", sql))
                {
                    command.Parameters.AddWithValue("@name", QuoteIdentifier(database) + "." + QuoteIdentifier(string.IsNullOrEmpty(table.SchemaName) ? "dbo" : table.SchemaName) + "." + QuoteIdentifier(table.ObjectName));
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            columns.Add(prefix + "." + QuoteIdentifier(reader.GetString(0)));
                        }
                    }
                }
            }
        }
        if (columns.Count == 0)
        {
            return false;
        }
        int startLine = star.StartLine - 1;
        int startColumn = star.StartColumn - 1;
        TSqlParserToken last = star.ScriptTokenStream[star.LastTokenIndex];
        int endColumn = last.Column - 1 + last.Text.Length;
        string replacement = string.Join(", ", columns);
        IntPtr text = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(replacement);
        try
        {
            buffer.ReplaceLines(startLine, startColumn, last.Line - 1, endColumn, text, replacement.Length, null);
        }
        finally
        {
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(text);
        }
        return true;
    }
}
