using System.Collections.Generic;
using SSMSToolsPackFeatures.RunCustomScript;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The other half of <see cref="CustomScriptOptionsPage"/>: the tokens a custom script may hold (the active
/// connection's server, database and user, and the object selected in Object Explorer), and running a script:
/// into a new query window on the active connection (an external script) or into the active window, executed
/// when the script says so; the replacement texts are replaced in it as it is written.
/// </summary>
public partial class CustomScriptOptionsPage
{
    internal override void Attach()
    {
        replacementTextProvider = b.Feature<ReplacementTextProvider>();
        this.a();
    }

    // Builds the token list again, and gives each named script its command (Object Explorer context menu and
    // Tools > SSMS Tools Pack > Custom Scripts), run as RunScript with the script's name.
    private void a()
    {
        foreach (string name in RunCustomScriptSettings.Current.ScriptNames)
        {
            if (!string.IsNullOrEmpty(name))
            {
                b.Register(new FeatureCommand(typeof(CustomScriptOptionsPage), "RunScript", name, SelmeTroCommands.Explorer, name));
            }
        }
        ScriptEntries = new List<TokenEntry>
        {
            new TokenEntry("##SERVER##", "Server", () => b.SqlWindows.CurrentConnection?.ServerName ?? ""),
            new TokenEntry("##DATABASE##", "Database", () => UIConnectionInfoUtil.GetDatabaseName(b.SqlWindows.CurrentConnection) ?? ""),
            new TokenEntry("##USER##", "User", () => b.SqlWindows.CurrentConnection?.UserName ?? ""),
            new TokenEntry("##OBJECT##", "Object", () => b.u.n.SelectedNode?.Text ?? "")
        };
    }

    // Runs the script.
    private void f(ScriptSetting script)
    {
        if (script.GetScriptSql() == "")
        {
            return; // no script of that name (Run Custom Script given none): nothing to write or run
        }
        if (script.IsExternal() || b.Dte.ActiveWindow?.Object as SqlScriptEditorControl == null)
        {
            Doublet.ScriptEditorService.CreateNewBlankScript(ScriptType.Sql, b.SqlWindows.CurrentConnection, null);
        }
        EnvDTE.TextDocument document = Doublet.GetTextDocument(b.Dte.ActiveWindow);
        if (document == null)
        {
            return;
        }
        // The replacement texts (##TIMESTAMP##, ##SQLUSER##, the user's own keys) are replaced as the script is written.
        document.Selection.Insert(replacementTextProvider.ApplyDefaultReplacements(script.GetScriptSql(), b.SqlWindows.CurrentConnection));
        if (script.GetRunScript())
        {
            b.Dte.ExecuteCommand("Query.Execute", "");
        }
    }
}
