/*
 * Part of a feature class that hooks editor command events and adds a menu entry. One command
 * handler records the active query window's server and database in lastConnection. Another lets
 * the filter host cancel the default command. A third writes a start time into the query window's
 * status strip and then renames tabs. The options menu command opens a dialog and reapplies editor
 * settings when the dialog returns the expected result.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.InteropServices;

using EnvDTE;
using EnvDTE80;

using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;


using SSMSToolsPackFeatures.EdPlus;


[ComVisible(false)]
public partial class EdPlusFeatures : Quad
{
    private String statusLabelName;
    private EditorCommandHandler editorCommandHandler;
    private ExplorerMenuCommands explorerMenuCommands;
    private FilterHost filterHost;
    private ShortcutRegistrar shortcutRegistrar;
    private C12TabManager tabManager;
    /// <summary>
    /// Holds a value only when the last recorded query window had a non-empty database name;
    /// otherwise it is null.
    /// </summary>
    private ConnectionContext lastConnection;

    #region Auxiliary types

    /// <summary>
    /// Plain holder for a server and database pair. Both fields default to empty strings rather
    /// than null.
    /// </summary>
    private class ConnectionContext
    {
        public String ServerName = "";
        public String DatabaseName = "";
    }

    #endregion

    /// <summary>
    /// Runs once, before the class is first used, so the settings context entry is in place before
    /// any instance reads the shared settings.
    /// </summary>
    static EdPlusFeatures()
    {
        C12EdPlusSettings.Default.Context[StringTable.Get(67390)] = StringTable.Get(65728);
    }

    #region Auxiliary members

    private Boolean isQueryWindow(IVsTextView view) { return Package.Views.IsQueryWindow(view); }
    private Boolean isSqlScriptWindow(IVsTextView view) { return Package.Views.IsSqlScriptWindow(view); }

    #endregion

    #region Feature implementation

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return C12EdPlusSettings.Default;
        }
    }

    /// <summary>
    /// Clears lastConnection before reading, so a window with no connection info or no database
    /// leaves it null instead of keeping the previous window's values. Returns at once when the
    /// feature or automatic database switching is turned off.
    /// </summary>
    private void rememberConnection(String guid, Int32 id, ref Object customIn, ref Object customOut, ref Boolean cancelDefault)
    {
        if (!C12EdPlusSettings.Default.Enabled || !C12EdPlusSettings.Default.SwitchDbAutomatically)
            return;

        lastConnection = null;
        UIConnectionInfo connectionInfo = Package.QueryWindow.ConnectionInfo;
        if (connectionInfo == null)
            return;

        String databaseName = UIConnectionInfoUtil.GetDatabaseName(connectionInfo);
        if (!String.IsNullOrEmpty(databaseName))
        {
            lastConnection = new ConnectionContext();
            lastConnection.ServerName = connectionInfo.ServerName;
            lastConnection.DatabaseName = databaseName;
        }
    }

    private void addOptionsCommand()
    {
        // Skipped when the main command bars are unavailable. Otherwise the command is placed
        // under the named popup, and clicks go to showOptions.
        if (Package.Menus.MainBars != null)
        {
            String barName = StringTable.Get(65583);
            CommandBar commandBar = Package.Menus.Builder.FindPopup(Package.Menus.MainBars, barName).CommandBar;
            Match2 command = Package.Menus.Builder.CreateCommand((vsCommandControlType)ConstantLookup.GetInt(4), StringTable.Get(65599), StringTable.Get(65997), String.Concat(barName, StringTable.Get(66001)), ConstantLookup.GetInt(36), "");
            command.AddToCommandBar(commandBar);
            command.SetClickHandler(new Match2.ClickHandler(showOptions));
        }
    }

    private Boolean showOptions()
    {
        using (DialogForm dialog = new DialogForm())
        {
            DialogResult result = dialog.ShowDialog();
            // Editor settings are reapplied only when the dialog result equals the looked-up
            // constant. Any other result leaves the editor state as it was.
            if ((int)result == ConstantLookup.GetInt(1))
            {
                Boolean enhanced = WindowHelpers.IsEditorEnhanced();
                Package.EditorPlus.Apply(enhanced, (enhanced ? 1 : 0) == ConstantLookup.GetInt(0));
            }
        }
        return ConstantLookup.GetInt(1) != 0;
    }

    private void onBeforeExecute(String guid, Int32 id, ref Object customIn, ref Object customOut, ref Boolean cancelDefault)
    {
        if (C12EdPlusSettings.Default.Enabled)
            cancelDefault = filterHost.ShouldCancel();
    }

    private void onAfterExecute(String guid, Int32 id, ref Object customIn, ref Object customOut)
    {
        // The status label is refreshed before tabs are renamed. A choice of 0 renames tabs from
        // the script text, and any other value uses the regex rule.
        updateStartTime();
        if (C12EdPlusSettings.Default.AutoRenameTabsChoice == 0)
            tabManager.AutoRenameTabsFromScript();
        else
            tabManager.AutoRenameTabsFromRegex();
    }

    private void updateStartTime()
    {
        if (!C12EdPlusSettings.Default.Enabled)
            return;

        StatusStrip statusStrip = Package.QueryWindow.StatusStrip;
        if (statusStrip == null)
            return;

        String text = StringTable.Get(66008);
        // A setting of 0 removes any existing label and returns, so turning the option off clears
        // it from the status strip.
        if (C12EdPlusSettings.Default.ShowStartTime == 0)
        {
            if (statusStrip.Items.ContainsKey(statusLabelName))
                statusStrip.Items.RemoveByKey(statusLabelName);
            return;
        }

        if (C12EdPlusSettings.Default.ShowStartTime == ConstantLookup.GetInt(1))
            text = String.Concat(text, DateTime.Now.ToString(StringTable.Get(66019)));
        else
            text = String.Concat(text, DateTime.Now.ToString());

        // Reuses the label keyed by statusLabelName, so repeated runs update one label instead of
        // adding duplicates. A missing label is created and inserted at the looked-up index.
        if (statusStrip.Items.ContainsKey(statusLabelName))
        {
            statusStrip.Items[statusLabelName].Text = text;
            return;
        }

        ToolStripStatusLabel label = new ToolStripStatusLabel();
        label.Name = statusLabelName;
        label.Text = text;
        statusStrip.Items.Insert(ConstantLookup.GetInt(1), label);
    }

    public static void SetWindowFrameName(WindowFrame frame, String name)
    {
    }

    #endregion
}
