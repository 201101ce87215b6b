/*
 * Records each query that is about to run in a SQL document window and registers the history menu
 * and toolbar commands. A query-execute hook calls LogHistory, which reads the selection or the
 * whole document and builds a FolderEntry from the caption, connection, user and window. That
 * entry goes to the current-window tool window, to the logger and to the buffer. The last-run time
 * and text are kept per window handle in two dictionaries. Menu and toolbar click handlers open
 * forms or windows, or purge history, and all share the logger settings singleton.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.SqlHistory;

[Aspects.SSMSToolpackContextAspect]
[ComVisible(false)]
public partial class SqlHistoryController : Quad
{
    ActionLogger myLogger;
    ActionLogBuffer myLogBuffer;
    ToolWindowController myToolWindow;
    WindowCommandSet myWindowCommands;

    /// <summary>
    /// Keyed by window handle and updated by LogHistory together with _queriesByHWnd, so both hold
    /// the latest run for the same window.
    /// </summary>
    private Dictionary<IntPtr, DateTime> _timesByHWnd;

    /// <summary>
    /// Runs once, before the type is first used, so the settings context value is set before any
    /// instance reads the settings.
    /// </summary>
    static SqlHistoryController()
    {
        ActionLoggerSettings.Instance().Context["Location"] = "z";
    }

    /// <summary>
    /// Doubles up the special characters of a name so that it can be used as a literal
    /// </summary>
    public static string QuoteIdentifier(string name)
    {
        // Walks backwards so that strings inserted at or after index i never shift characters
        // still to be visited.
        for (int i = name.Length - 1; i >= 0; i--)
        {
            char current = name[i];
            // For these characters, one string is inserted after the character and another before
            // it; the after-insert comes first so index i still points at the character.
            if (current == ConstantLookup.GetInt(97) || current == ConstantLookup.GetInt(177) || current == ConstantLookup.GetInt(90) || current == ConstantLookup.GetInt(95))
            {
                name = name.Insert(i + 1, StringTable.Get(10426));
                name = name.Insert(i, StringTable.Get(10308));
            }
            if (current == ConstantLookup.GetInt(226))
            {
                name = name.Insert(i, StringTable.Get(910310));
            }
        }
        return name;
    }

    #region Addin Events

    public override void First()
    {
        // Starts the logger and buffer, closes the window commands and saves the tool window's
        // startup visibility, then persists settings after these steps.
        myLogger.Start();
        myLogBuffer.Start();
        myWindowCommands.Close();
        myToolWindow.SaveStartupVisibility();
        ActionLoggerSettings.Instance().Save();
    }

    void BWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        AddLogMessagesToOutputWindow();
    }

    private void RegisterCommands()
    {
        Match2 command;

        // No commands are registered when there is no menu bar; concatenating a shortcut with an
        // empty string turns a null shortcut into an empty one.
        if (_applicationObject.Menus.MenuBar != null)
        {
            CommandBar parentCb = _applicationObject.Menus.CommandFactory.AddSubMenu(_applicationObject.Menus.MenuBar, StringTable.Get(10333)).CommandBar;

            command = _applicationObject.Menus.CommandFactory.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "HistorySettings", "Settings", "Adjust settings for History Pack", ConstantLookup.GetInt(36), "");
            command.AddToMenu(parentCb);
            command.AddClickHandler(new Match2.ClickHandler(launch_ApplePackSettings));

            // Every handler has the Match2.ClickHandler shape: no arguments and a bool result.
            command = _applicationObject.Menus.CommandFactory.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "ShowLoggingHistory", "Show &History", "Shows the logging history", 0, "" + ActionLoggerSettings.Instance().OpenHistoryShortCut);
            command.AddToMenu(parentCb);
            command.AddClickHandler(new Match2.ClickHandler(launch_HistoryControl));

            command = _applicationObject.Menus.CommandFactory.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "ShowFileHistory", "Show Current Window &History", "Show Current Window &History", 0, "" + ActionLoggerSettings.Instance().CurrentWindowHistoryShortCut);
            command.AddToMenu(parentCb);
            command.AddClickHandler(new Match2.ClickHandler(ShowCurrentWindowHistory));

            command = _applicationObject.Menus.CommandFactory.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "ShowTabSessionsHistory", "Show &Tab Sessions", "Shows tab sessions history for tabs open in current SQL Server", 0, "" + ActionLoggerSettings.Instance().TabSessionsWindowShortCut);
            command.AddToMenu(parentCb);
            command.AddClickHandler(new Match2.ClickHandler(launch_TabSessions));

            command = _applicationObject.Menus.CommandFactory.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "HistoryPurgeAll", "Purge All", "Purges all local history", 0, "");
            command.AddToMenu(parentCb);
            command.AddClickHandler(new Match2.ClickHandler(PurgeAllData));
        }
    }

    private void RegisterToolbarCommand()
    {
        // Unlike the menu commands, this button calls myWindowCommands.ShowWindow directly instead
        // of a handler in this class.
        Match2 command = _applicationObject.Menus.CommandFactory.AddToolbarCommand(vsCommandControlType.vsCommandControlTypeButton, StringTable.Get(910536), StringTable.Get(10554), StringTable.Get(10961), ConstantLookup.GetInt(227), "", vsCommandStyle.vsCommandStylePict);
        command.AddClickHandler(new Match2.ClickHandler(myWindowCommands.ShowWindow));
        command.AddToToolbar(_applicationObject.Menus.Toolbar, 1, true);
    }

    #endregion

    /// <summary>
    /// Returns the history settings object
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase CurrentSettings
    {
        get { return ActionLoggerSettings.Instance(); }
    }


    private bool launch_ApplePackSettings()
    {
        bool retval;

        // Modal: blocks until the settings form closes and is then disposed.
        using (HostForm sqlPrefs = new HostForm())
        {
            sqlPrefs.ShowDialog();
        }

        retval = true;
        return retval; 
    }

    private bool launch_HistoryControl()
    {
        bool retval;

        // The callback passes metadata requests from the form back to myWindowCommands; the form
        // is modeless and owned by the host window.
        var historyForm = new SqlHistoryForm(_applicationObject, x => myWindowCommands.LoadMetadata(x));

        historyForm.Show(C12Link.OwnerWindow);

        retval = true;
        return retval;
    }

    private bool launch_TabSessions()
    {
        bool retval;

        var tabSessionsForm = new C12MainForm(_applicationObject, x => myWindowCommands.LoadMetadata(x));

        tabSessionsForm.Show(C12Link.OwnerWindow);

        retval = true;
        return retval;
    }

    private bool ShowCurrentWindowHistory()
    {
        myToolWindow.SetVisible(true);
        return true;
    }

    private bool PurgeAllData()
    {
        bool retval = false;

        // The confirmation only appears when PurgeAll reports success, but the handler returns
        // true either way.
        if (myWindowCommands.PurgeAll())
        {
            MessageBox.Show(StringTable.Get(10996), StringTable.Get(910894), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        retval = true; 
        return retval; 
    }

    private void OnBeforeQueryExecute(string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault)
    {
        // All parameters are ignored and cancelDefault is never set, so logging never stops the
        // query from running.
        LogHistory();
    }

    /// <summary>
    /// Logs details for a SQL Query tab that was triggered off of the query tab event
    /// </summary>
    private void LogHistory()
    {      

        // ensure this is a query window
        Window w = _applicationObject.Dte.ActiveWindow;
        // Nothing is logged unless the active window is a document and at least one of file
        // saving, database saving or current-window history is enabled.
        if (w.Type == vsWindowType.vsWindowTypeDocument && 
            (ActionLoggerSettings.Instance().FileSaveEnabled 
                || ActionLoggerSettings.Instance().DbSaveEnabled 
                || ActionLoggerSettings.Instance().CurrentWindowHistoryEnabled))
        {

            TextDocument textDocument = null;


            textDocument = w.TextDocumentIfValid();

            if (textDocument != null)
            {
                // at this point, we know that we have a SQL document
                string caption = w.Caption;

                EditPoint editStartPoint = null;
                EditPoint editEndPoint = null;

                bool checkExclusion = false;
                // With no selection the whole document is used; only a real selection can be
                // skipped by the exclusion prefix.
                if (textDocument.Selection.IsEmpty)
                {
                    editStartPoint = textDocument.StartPoint.CreateEditPoint();
                    editEndPoint = textDocument.EndPoint.CreateEditPoint();
                }
                else
                {
                    if (ActionLoggerSettings.Instance().EnableExclusions)
                    {
                        checkExclusion = true; 
                    }
                    editStartPoint = textDocument.Selection.TopPoint.CreateEditPoint();
                    editEndPoint = textDocument.Selection.BottomPoint.CreateEditPoint();
                }

                // protect against super long queries
                if ((editEndPoint.AbsoluteCharOffset - editStartPoint.AbsoluteCharOffset) * 4 > ActionLoggerSettings.Instance().MaxLOC * 1000 * 1000) return;

                string selectedQuery = string.Empty;
                if (textDocument.Selection.Text == string.Empty)
                {
                    // GetLines excludes its end line, hence Line + 1 so that the last line is
                    // included.
                    selectedQuery = editStartPoint.GetLines(editStartPoint.Line, editEndPoint.Line + 1);
                }
                else
                {
                    selectedQuery = textDocument.Selection.Text;
                }

                if (selectedQuery == string.Empty) return;

                var connectionInfo = _applicationObject.Connections.CurrentConnectionInfo;
                var connectionInfogroup = _applicationObject.Connections.CurrentConnectionGroupInfo;

                // A single connection gives "Server.Database"; a group with more than one member
                // uses the group name and its first member's database; a missing database name
                // becomes "(null)", such as "S1.(null)".
                string serverName = "(null)";

                if (connectionInfo != null)
                {
                    serverName = @connectionInfo.ServerName + @"." + (UIConnectionInfoUtil.GetDatabaseName(connectionInfo) ?? "(null)");
                }
                else if (connectionInfogroup != null && connectionInfogroup.Count > 1)
                {
                    serverName = @connectionInfogroup.Name + @"." + (UIConnectionInfoUtil.GetDatabaseName(connectionInfogroup.First()) ?? "(null)");
                }

                // The window handle is stored as SortOrder, and the tool window tracks entries by
                // it; Filter joins machine and server with "|".
                FolderEntry entry = new FolderEntry
                {
                    Name = caption.Replace("- Microsoft Visual Studio", "").Replace("- Microsoft SQL Server Management Studio", "").Replace(" - SQLQuery", "").Replace(" - Query", ""),
                    Created = DateTime.Now,
                    Filter = System.Environment.MachineName + @"|" + serverName,
                    Description = WindowsIdentity.GetCurrent().Name,
                    Path = selectedQuery,
                    SortOrder = w.HWnd,
                    Tint = WindowHelpers.GetFirstVisibleColor(_applicationObject.Connections.ConnectedControl),
                };

                if (ActionLoggerSettings.Instance().CurrentWindowHistoryEnabled)
                {
                    // Tracking comes before the exclusion check, so an excluded query still shows
                    // in the current-window history while never being logged or buffered.
                    myToolWindow.Track(entry);
                }

                if (checkExclusion)
                {
                    string queryStart = selectedQuery.TrimStart();
                    // Compares a prefix of the trimmed query, ignoring case, the same length as
                    // the identifier; with identifier "ABC", "  abcd" gives "abc", a match, so the
                    // method returns.
                    queryStart = queryStart.Substring(0, Math.Min(ActionLoggerSettings.Instance().ExclusionIdentifier.Length, queryStart.Length)).ToLower();
                    if (queryStart == ActionLoggerSettings.Instance().ExclusionIdentifier.ToLower())
                    {
                        return;
                    }
                }

                // The per-window maps are only updated for queries that are actually logged.
                _timesByHWnd[w.HWnd] = entry.Created;
                _queriesByHWnd[w.HWnd] = entry.Path;
                myLogger.Log(entry);
                myLogBuffer.Record(entry);
            }
        }
    }
}
