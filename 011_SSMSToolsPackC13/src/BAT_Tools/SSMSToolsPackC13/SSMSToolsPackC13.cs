/*
 * Hooks into SQL Server Management Studio editor and connection events, with most steps gated by
 * EdPlusSettings flags. Text view backups go to _queryBackup. After a connection, the server and
 * database are kept in _needPreprocessAfterConnection for automatic database switching. Before the
 * connection dialog opens, _tabFilterHost can stop it. When results change, a start time is put on
 * the status bar and tabs are renamed by the chosen rule. A static constructor sets the component
 * version in the shared settings context before any instance exists.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.EdPlus;

[ComVisible(false)]
public partial class EditorSessionHooks : CaptureBase
{


    #region other


    /// <summary>
    /// Key and Name of the status bar label created by UpdateStartTime, used later to find that
    /// label again.
    /// </summary>
    private string _statusLabelName;
    private EditorCommands _editorCommands;
    private ObjectExplorerFind _objectExplorerFind;
    private TabFilterHost _tabFilterHost;
    private DiagnosticsBootstrap _diagnosticsBootstrap;
    private TabManager _tabManager;
    /// <summary>
    /// Server and database found by PostprocessAfterConnection; null when switching is off or no
    /// database name was found.
    /// </summary>
    private DatabaseConnectionInfo _needPreprocessAfterConnection;


    static EditorSessionHooks()
    {
        // Runs once per type, before any instance or static member is used.
        EdPlusSettings.Default.Context["ComponentVersion"] = "SSMSToolsPackC13";
    }

    #region shit from C13
    public override ApplicationSettingsBase Settings => EdPlusSettings.Default;

    private bool opPreBackupTextView(IVsTextView pView)
    {
        return _queryBackup._PreBackupTextView(pView);
    }

    private bool opPostBackupTextView(IVsTextView pView)
    {
        return _queryBackup._PostBackupTextView(pView);

    }

    private void PostprocessAfterConnection(string strServerName, int ushIndexNumber, ref object punkRegisterServer, ref object punkServerExplorerConnectionContext, ref bool pfContinue)
    {
        // Clearing the field first means a connection without a database does not leave an earlier
        // connection's pair behind.
        if (EdPlusSettings.Default.Enabled && EdPlusSettings.Default.SwitchDbAutomatically)
        {
            _needPreprocessAfterConnection = null;

            // A null argument passes through the cast and is handled by the check below. A
            // non-null object of another type makes the cast throw.
            UIConnectionInfo conn = ((UIConnectionInfo)punkRegisterServer);
            if (conn != null)
            {
                var dbName = UIConnectionInfoUtil.GetDatabaseName(conn);
                if (!String.IsNullOrEmpty(dbName))
                {
                    _needPreprocessAfterConnection = new DatabaseConnectionInfo() { ServerName = conn.ServerName, DatabaseName = dbName };
                }
            }
        }
    }

    private void PreprocessAfterConnection(string strServerName, int ushIndexNumber, ref object punkRegisterServer, ref object punkServerExplorerConnectionContext, ref bool pfContinue)
    {
        if (EdPlusSettings.Default.Enabled)
        {
            // Whatever the tab filter host returns is passed back through pfContinue, so false
            // stops the connection dialog.
            pfContinue = _tabFilterHost.OnOpenConnectionDialog();
        }
    }

    private void AfterChangingResults(string documentView, int vkind, ref object punkTextView, ref object ptaskDialog)
    {
        // The start time is stamped before the tabs are renamed.
        UpdateStartTime();

        // A choice of 0 renames tabs from the script text; any other value uses the regex rule.
        if (EdPlusSettings.Default.AutoRenameTabsChoice != 0)
        {
            _tabManager.AutoRenameFromRegex();
        }
        else
        {
            _tabManager.AutoRenameFromScript();
        }
    }

    private void UpdateStartTime()
    {
        if (!EdPlusSettings.Default.Enabled)
        {
            return;
        }

        StatusStrip statusStrip = StatusBar;
        if (statusStrip == null)
        {
            return;
        }

        // A ShowStartTime of 1 gives only the clock time, such as "START: 14:05:09". Any other
        // value gives the full current date and time.
        string value = "START: ";
        if (EdPlusSettings.Default.ShowStartTime == 1)
        {
            value += DateTime.Now.ToString("HH:mm:ss");
        }
        else
        {
            value += DateTime.Now.ToString();
        }
        // The label is reused when it already exists, so repeated result changes update one label
        // instead of adding more.
        if (statusStrip.Items.ContainsKey(_statusLabelName))
        {
            statusStrip.Items[_statusLabelName].Text = value;
        }
        else
        {
            ToolStripStatusLabel toolStripStatusLabel = new ToolStripStatusLabel();
            toolStripStatusLabel.Text = value;
            toolStripStatusLabel.Name = _statusLabelName;
            // Index 1 puts the label second in the strip, which assumes the strip already has at
            // least one item.
            statusStrip.Items.Insert(1, toolStripStatusLabel);
        }
        // With ShowStartTime at 0 the label is taken off again, so no start time stays visible.
        if (EdPlusSettings.Default.ShowStartTime == 0 && statusStrip.Items.ContainsKey(_statusLabelName))
        {
            statusStrip.Items.RemoveByKey(_statusLabelName);
        }
    }

    private bool ShowDetailsDialog()
    {
        using (DetailsForm detailsForm = new DetailsForm())
        {
            DialogResult dialogResult = detailsForm.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                bool formattingEnabled = WindowHelper.IsFormattingEnabled();
                // The two flags passed are always opposites, both taken from the current
                // formatting state.
                _formattingOptions.Update(formattingEnabled, !formattingEnabled);
            }
        }

        // Returns true whether the dialog is accepted or cancelled.
        return true;
    }

    #endregion

    /// <summary>Overrides the caption of a window frame.</summary>
    /// <param name="tab">The window frame to rename.</param>
    /// <param name="newName">The new caption for the window frame.</param>
    public static void SetWindowCaption(WindowFrame tab, string newName)
    {
        // A null frame is ignored and nothing is changed.
        if (tab != null)
        {
            tab.OverrideCaption = newName;
        }
    }


    #endregion

    /// <summary>
    /// Pairs a server name with a database name. Both default to empty strings, not null.
    /// </summary>
    private class DatabaseConnectionInfo
    {
        public string ServerName = "";
        public string DatabaseName = "";
    }
}
