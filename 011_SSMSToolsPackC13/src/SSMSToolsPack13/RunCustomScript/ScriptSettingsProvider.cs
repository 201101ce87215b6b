using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// The rest of ScriptSettingsProvider (run custom script): at start the script variables and the scripts' menu; a
/// script runs in a new query window on the active window's connection (an external script is read from its file),
/// executed when it is set to run.
/// </summary>
public partial class ScriptSettingsProvider
{
    private CommandBarPopup scriptsMenu;

    public override void Start()
    {
        _replacementSettings = Host.Feature<ReplacementSettings>();
        TokenReplacements = new List<TokenReplacement>
        {
            new TokenReplacement("$(ServerName)", "", () => QueryWindow.Active?.Connection?.ServerName ?? ""),
            new TokenReplacement("$(DatabaseName)", "", () => QueryWindow.Active?.Connection == null ? "" : UIConnectionInfoUtil.GetDatabaseName(QueryWindow.Active.Connection)),
            new TokenReplacement("$(WindowCaption)", "", () => Host.DTE2.ActiveWindow?.Caption ?? ""),
            new TokenReplacement("PathVariable", "", () => Host.DTE2.ActiveDocument?.Path ?? ""),
        };
        RefreshCommands();
    }

    private void ExecuteScript(C13PageCache script)
    {
        string sql = script.GetIsExternal() ? File.ReadAllText(script.GetScriptSql()) : script.GetScriptSql();
        ServiceCache.ScriptFactory.CreateNewBlankScript(ScriptType.Sql, QueryWindow.Active?.Connection, null);
        TextDocument document = Explorer.Second(Host.DTE2.ActiveDocument);
        document?.StartPoint.CreateEditPoint().Insert(sql);
        if (script.GetRunScript())
        {
            Host.DTE2.ExecuteCommand("Query.Execute", "");
        }
    }

    /// <summary>Rebuilds the "Run Custom Script" menu of Object Explorer: one item per script, in their positions.</summary>
    private void RefreshCommands()
    {
        RunCustomScriptSettings.Current.Reload();
        try
        {
            CommandBar explorer = ((CommandBars)Host.DTE2.CommandBars)["Object Explorer"];
            scriptsMenu?.Delete(true);
            scriptsMenu = (CommandBarPopup)explorer.Controls.Add(MsoControlType.msoControlPopup, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
            scriptsMenu.Caption = "Run Custom Script";
            IEnumerable<string> names = RunCustomScriptSettings.Current.ScriptNames.Cast<string>().Select(n => new C13PageCache(n)).OrderBy(p => p.GetPosition()).Select(p => p.GetEntryName());
            foreach (string name in names)
            {
                CommandBarButton button = (CommandBarButton)scriptsMenu.Controls.Add(MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
                button.Caption = name;
                button.Click += (CommandBarButton control, ref bool cancel) => RunScript(control.Caption);
            }
        }
        catch (System.ArgumentException)
        {
            // A host without an Object Explorer menu runs the scripts by the RunScript command only.
        }
    }
}
