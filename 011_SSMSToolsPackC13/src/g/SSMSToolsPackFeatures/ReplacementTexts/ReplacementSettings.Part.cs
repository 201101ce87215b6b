using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The rest of ReplacementSettings: at start it builds the dynamic tokens and reads the global replacement list; a line
/// has each key replaced by its value (a SQL value is the first column of that query on the window's connection),
/// values that hold keys again replaced up to four levels deep.
/// </summary>
public partial class ReplacementSettings
{
    private const int MaxDepth = 4;

    public override void Start()
    {
        BuildDynamicList();
        LoadEntries();
    }

    private string ReplaceQuerytextReplacements(string line, List<ReplacementEntry> replacementPairs, UIConnectionInfo connectionInfo, int depth)
    {
        foreach (ReplacementEntry pair in replacementPairs)
        {
            if (string.IsNullOrEmpty(pair.Key) || !line.Contains(pair.Key))
            {
                continue;
            }
            string value = pair.IsSql ? QueryValue(pair.Value, connectionInfo) : pair.Value;
            if (depth < MaxDepth)
            {
                value = ReplaceQuerytextReplacements(value, replacementPairs, connectionInfo, depth + 1);
            }
            line = line.Replace(pair.Key, value);
        }
        return line;
    }

    private static string QueryValue(string sql, UIConnectionInfo connectionInfo)
    {
        if (connectionInfo == null)
        {
            return "";
        }
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
        {
            DataSource = connectionInfo.ServerName,
            InitialCatalog = UIConnectionInfoUtil.GetDatabaseName(connectionInfo),
            IntegratedSecurity = string.IsNullOrEmpty(connectionInfo.UserName)
        };
        if (!builder.IntegratedSecurity)
        {
            builder.UserID = connectionInfo.UserName;
            builder.Password = connectionInfo.Password;
        }
        using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
        using (SqlCommand command = new SqlCommand(sql, connection))
        {
            connection.Open();
            return System.Convert.ToString(command.ExecuteScalar());
        }
    }
}
