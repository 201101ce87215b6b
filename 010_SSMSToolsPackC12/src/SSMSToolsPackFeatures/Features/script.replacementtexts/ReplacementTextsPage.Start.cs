using System.Collections.Generic;
using System.Data.SqlClient;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The replacement texts' start (the saved texts, the constant tokens, the Tools command of their editor) and the
/// replacement of one line: each key found is replaced by its value, or, for a SQL value, by the first cell the
/// query returns on the window's connection; values are replaced again (keys in values) up to a few levels deep.
/// </summary>
public partial class ReplacementTextsPage
{
    private const int MaximumDepth = 5;

    protected internal override void Start()
    {
        LoadEntries();
        BindConstantTypeReplacements();
        CommandBarMenu();
    }

    private void CommandBarMenu()
    {
        Match2 command = Host.Commands.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "SSMSToolsPackReplacementTexts", "Replacement Texts...", "Edit the texts that replace tokens in scripts", 0, "");
        command.AddToMenu(Host.Menus.ToolsMenu);
        command.SetClickHandler(Save);
    }

    private string BuildReplacementValue(string line, List<ReplacementEntry> replacements, UIConnectionInfo connectionInfo, int depth)
    {
        if (depth >= MaximumDepth)
        {
            return line;
        }
        foreach (ReplacementEntry entry in replacements)
        {
            if (string.IsNullOrEmpty(entry.Key) || !line.Contains(entry.Key))
            {
                continue;
            }
            string value = entry.IsSql ? QueryValue(entry.Value, connectionInfo) : entry.Value;
            value = BuildReplacementValue(value ?? "", replacements, connectionInfo, depth + 1);
            line = line.Replace(entry.Key, value);
        }
        return line;
    }

    private static string QueryValue(string sql, UIConnectionInfo connectionInfo)
    {
        if (connectionInfo == null)
        {
            return "";
        }
        using (SqlConnection connection = SqlConnections.Open(connectionInfo, UIConnectionInfoUtil.GetDatabaseName(connectionInfo)))
        using (SqlCommand command = new SqlCommand(sql, connection))
        {
            return System.Convert.ToString(command.ExecuteScalar());
        }
    }
}
