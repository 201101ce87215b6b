using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// The custom scripts' start: the token the scripts may hold (the current database), the "Run Custom Script" menu
/// with one command a saved script, and where a script runs: in a new query window connected as the active one,
/// or in the active window, executed when the script says so.
/// </summary>
public partial class CustomScriptCommands
{
    protected internal override void Start()
    {
        _replacementTextsPage = Host.Pack<ReplacementTextsPage>();
        Entries = new List<ScriptEntry>
        {
            new ScriptEntry(Constans.CurrentDatabase, "", () =>
                Host.Editor.ConnectionInfo == null ? Constans.NoDatabase : UIConnectionInfoUtil.GetDatabaseName(Host.Editor.ConnectionInfo) ?? Constans.NoDatabase)
        };
        InitMenuBar();
        if (base.Addin.MenuManager.ItemMenu == null)
        {
            return;
        }
        Microsoft.VisualStudio.CommandBars.CommandBar menu = base.Addin.MenuManager.Builder.FindPopup(base.Addin.MenuManager.ItemMenu, "Run Custom Script").CommandBar;
        for (int i = 0; i < RunCustomScriptSettings.Settings.ScriptNames.Count; i++)
        {
            string name = RunCustomScriptSettings.Settings.ScriptNames[i];
            Match2 command = base.Addin.MenuManager.Builder.CreateButton(vsCommandControlType.vsCommandControlTypeButton, "RunCustomScript" + i, name, name, 0, "");
            command.AttachTo(menu, i + 1, false);
            command.SetClickHandler(() =>
            {
                RunCustomScriptWithDelayCheck(name);
                return true;
            });
        }
    }

    /// <summary>Puts the script into a query window (a new one when the script is external) and runs it when it should.</summary>
    private void RestoreConnection(ScriptItem customScript)
    {
        Window window = customScript.GetExternal() ? Host.Windows.m() : Host.Dte.ActiveWindow;
        TextDocument document = C12Link.GetTextDocument(window);
        if (document == null)
        {
            return;
        }
        EditPoint start = document.StartPoint.CreateEditPoint();
        if (customScript.GetExternal())
        {
            start.Insert(customScript.GetScriptSql());
        }
        else
        {
            start.ReplaceText(document.EndPoint, customScript.GetScriptSql(), 0);
        }
        if (customScript.GetRunScript())
        {
            Host.Dte.ExecuteCommand("Query.Execute", "");
        }
    }
}
