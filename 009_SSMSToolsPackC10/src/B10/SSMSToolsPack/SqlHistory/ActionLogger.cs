/*
 * Records the SQL text a user runs in a query editor window as log entries, and wires up the menu
 * commands for browsing and clearing that history. A command execution goes through
 * OnExecuteCommand to AddNewAction, which takes the selection or the whole document, adds
 * connection and user details, and hands the entry to the history window, the log writer and the
 * log batcher. Menu buttons registered under the action logger command bar open dialogs or forms
 * that call back into the shared command handler. Settings come from the ActionLoggerSettings
 * singleton on each read.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlHistory;
using EnvDTE;
using EnvDTE80;
using Environment = System.Environment;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class SqlHistoryAddIn : Twin
{
    /// <summary>
    /// Walks the string from the end so that each insertion only shifts characters already visited.
    /// For "a(b", the '(' at index 1 gets closing tags inserted after it, then opening row tags
    /// before it. A comma gets both tags inserted before it.
    /// </summary>
    public static string WrapSpecialCharacters(string pInput)
    {
        for (int i = pInput.Length - 1; i >= 0; --i)
        {
            var ch = pInput[i];

            if (ch == ')' || ch == '[' || ch == '{' || ch == '(')
            {
                pInput = pInput.Insert(i + 1, "</div></td></tr>");
                pInput = pInput.Insert(i, "<tr><td><div class=\"prettyprint lang-sql\">");
            }

            if (ch == ',')
            {
                pInput = pInput.Insert(i, "</div></td></tr><tr><td><div  class=\"prettyprint lang - sql \">");
            }
        }

        return pInput;
    }

    #region private fields

    /// <summary>
    /// These four collaborators are shared by the handlers below; AddNewAction sends each captured
    /// entry to the writer, the batcher and the history window.
    /// </summary>
    private ActionLogWriter _actionLogWriter;
    private ActionLogBatcher _actionLogBatcher;
    private HistoryWindowController _historyWindow;
    private CommandHandler _commandHandler;
    #endregion
    #region method overriden from base class

    /// <summary>
    /// Starts the writer, refreshes the batcher, detaches the command handler, stores the history
    /// window visibility and saves settings, in that order.
    /// </summary>
    public override void GetFirst()
    {
        _actionLogWriter.Start();
        _actionLogBatcher.Refresh();
        _commandHandler.Detach();
        _historyWindow.SaveVisibilityPreference();
        ActionLoggerSettings.Instance().Save();
    }

    private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        RunBackgroundWork();
    }

    /// <summary>
    /// Buttons are added only when the action logger menu item exists; each is attached to the same
    /// command bar and bound to a handler, with shortcuts taken from settings.
    /// </summary>
    private void RegisterMenu()
    {
        if (Shell.CommandBars.ActionLoggerMenuItem != null)
        {
            var mItem = Shell.CommandBars.Menu.GetCommandBarInfo(Shell.CommandBars.ActionLoggerMenuItem, "ActionLoggerCommandBarControl").CommandBar;

            var bCurrentHistorySetting =
                Shell.CommandBars.Menu.AddCommandBarButton(vsCommandControlType.vsCommandControlTypeButton, "ID_ActionLogger", "CurrentHistorySettingCommand", "CurrentHistorySettingCommand", (int)vsCommandStyle.vsCommandStyleText, "");
            bCurrentHistorySetting.RegisterMenu(mItem);
            bCurrentHistorySetting.AddClickHandler(ToggleCurrentHistorySetting);

            var bOpenOldHistory = Shell.CommandBars.Menu.AddCommandBarButton(vsCommandControlType.vsCommandControlTypeButton, "ID_ActionLogger", "OpenOldHistoryCommand", "OpenOldHistoryCommand", 0, ActionLoggerSettings.Instance().OpenHistoryShortCut);
            bOpenOldHistory.RegisterMenu(mItem);
            bOpenOldHistory.AddClickHandler(OpenOldHistory);

            var bCurrentWindowHistory =
                Shell.CommandBars.Menu.AddCommandBarButton(vsCommandControlType.vsCommandControlTypeButton, "ID_ActionLogger", "CurrentWindowHistoryCommand", "CurrentWindowHistoryCommand", 0, ActionLoggerSettings.Instance().CurrentWindowHistoryShortCut);
            bCurrentWindowHistory.RegisterMenu(mItem);
            bCurrentWindowHistory.AddClickHandler(ToggleCurrentHistory);

            var bTabSessions = Shell.CommandBars.Menu.AddCommandBarButton(vsCommandControlType.vsCommandControlTypeButton, "ID_ActionLogger", "TabSessionsCommand", "TabSessionsCommand", 0, ActionLoggerSettings.Instance().TabSessionsWindowShortCut);
            bTabSessions.RegisterMenu(mItem);
            bTabSessions.AddClickHandler(ToggleTabSessionsInfo);

            var bClearMenuItem = Shell.CommandBars.Menu.AddCommandBarButton(vsCommandControlType.vsCommandControlTypeButton, "ID_ActionLogger", "ClearHistoryCommand", "ClearHistoryCommand", 0, "");
            bClearMenuItem.RegisterMenu(mItem);
            bClearMenuItem.AddClickHandler(ClearHistory);
        }
    }

    #region menu::command click handlers

    private void CreateSelectAllMenuItem()
    {
        // Adds a Select All entry at position 1 of the query results context menu, handled
        // directly by the command handler.
        var commandButton = Shell.CommandBars.Menu.AddCommandBarButton(vsCommandControlType.vsCommandControlTypeButton, "ID_ActionLogger", "SelectAllCommand", "SelectAllCommand", 1, "", vsCommandStyle.vsCommandStyleText);
        commandButton.AddClickHandler(_commandHandler.SelectAll);
        commandButton.RegisterMenu(Shell.CommandBars.QueryResultsMenu, 1, true);
    }

    #endregion

    public override ApplicationSettingsBase CurrentSettings => ActionLoggerSettings.Instance();

    #endregion

    #region private methods

    private bool ToggleCurrentHistorySetting()
    {
        // The dialog is modal and disposed once it closes.
        using (var dialog = new HistoryDialog())
        {
            dialog.ShowDialog();
        }
        return true;
    }

    private bool OpenOldHistory()
    {
        // Non-modal form, given the command handler's AddAction as a callback.
        new HistorySearchForm(Shell, _commandHandler.AddAction).Show(Tie.Kernel);
        return true;
    }

    private bool ToggleTabSessionsInfo()
    {
        new PanelForm(Shell, _commandHandler.AddAction).Show(Tie.Kernel);
        return true;
    }

    private bool ToggleCurrentHistory()
    {
        _historyWindow.SetWindowVisible(true);
        return true;
    }

    private bool ClearHistory()
    {
        // The confirmation appears only when the handler reports that clearing succeeded.
        if (_commandHandler.ClearHistory())
            MessageBox.Show("History cleared.", "Query History", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return true;
    }

    private void OnExecuteCommand(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
    {
        // The command arguments are ignored, so every command routed here triggers a capture
        // attempt.
        AddNewAction();
    }

    private void AddNewAction()
    {
        // Nothing is logged unless the active window is a document and at least one of file,
        // database or current window history is enabled.
        if (Shell.Environment.ActiveWindow.Type != vsWindowType.vsWindowTypeDocument)
            return;
        if (!ActionLoggerSettings.Instance().FileSaveEnabled && !ActionLoggerSettings.Instance().DbSaveEnabled && !ActionLoggerSettings.Instance().CurrentWindowHistoryEnabled)
            return;
        TextDocument textDocument = null;
        textDocument = Tie.Document(Shell.Environment.ActiveWindow);
        if (textDocument == null)
            return;
        var text = Shell.Environment.ActiveWindow.Caption;
        EditPoint editPoint1;
        EditPoint editPoint2;
        bool checkExclusions = false;
        // With no selection the whole document is taken; with a selection only it is taken, and
        // only then are exclusions checked.
        if (textDocument.Selection.IsEmpty)
        {
            editPoint1 = textDocument.StartPoint.CreateEditPoint();
            editPoint2 = textDocument.EndPoint.CreateEditPoint();
        }
        else
        {
            if (ActionLoggerSettings.Instance().EnableExclusions)
            {
                checkExclusions = true;
            }

            editPoint1 = textDocument.Selection.TopPoint.CreateEditPoint();
            editPoint2 = textDocument.Selection.BottomPoint.CreateEditPoint();
        }
        // Size limit: the character span times two is compared with MaxLOC times 1,048,576, so
        // with MaxLOC 1 a span above 524,288 characters is skipped.
        if ((editPoint2.AbsoluteCharOffset - editPoint1.AbsoluteCharOffset) * 2 > ActionLoggerSettings.Instance().MaxLOC * 1024M * 1024M)
            return;
        var empty = string.Empty;
        if (textDocument.Selection.Text == string.Empty)
        {
            // GetLines treats its end line as exclusive, so the +1 includes the last line.
            empty = editPoint1.GetLines(editPoint1.Line, editPoint2.Line + 1);
        }
        else
        {
            empty = textDocument.Selection.Text;
        }
        if (empty == string.Empty)
            return;
        var connectionInfo = Shell.WindowProvider.CurrentUIConnectionInfo;
        var connectionGroupInfo = Shell.WindowProvider.CurrentUIConnectionGroupInfo;
        var str1 = "NA";
        if (connectionInfo != null)
        {
            // A single connection gives "server (database", with "NA" when no database option is
            // set; a connection group is used only when it holds more than one connection.
            str1 = connectionInfo.ServerName + " (" + (connectionInfo.AdvancedOptions["DATABASE"] ?? "NA");
        }
        else
        {
            if (connectionGroupInfo != null && connectionGroupInfo.Count > 1)
                str1 = connectionGroupInfo.Name + " (" + (connectionGroupInfo.First().AdvancedOptions["DATABASE"] ?? "NA");
        }
        var actionLog = new ActionLogEntry();
        // The window caption, with its marker characters and all spaces removed, becomes the file
        // name.
        actionLog.FileName = text.Replace("✎", "").Replace("*", "").Replace("·", "").Replace(" ", "");
        actionLog.Machine = WindowsIdentity.GetCurrent().Name;
        actionLog.Command = empty;
        actionLog.ConnectionInfo = ControlColors.FindColor(Shell.WindowProvider.CurrentTabSessionInfo);
        actionLog.ExecutedBy = String.Concat(Environment.MachineName, " ", str1);
        actionLog.ExecutedAt = DateTime.Now;
        // The history window receives the entry before the exclusion check, so excluded text still
        // appears there.
        _historyWindow.ApplyChange(actionLog);

        if (!checkExclusions)
        {
            _actionLogWriter.Enqueue(actionLog);
            _actionLogBatcher.Enqueue(actionLog);
        }
        else
        {
            var trimmed = empty.TrimStart();
            // Math.Min keeps Substring in range when the trimmed text is shorter than the
            // identifier. For identifier "--x" and text "  --X select", the prefix is "--x", which
            // matches, so the entry is not queued.
            trimmed = trimmed.Substring(0, Math.Min(ActionLoggerSettings.Instance().ExclusionIdentifier.Length, trimmed.Length)).ToLower();
            if (trimmed != ActionLoggerSettings.Instance().ExclusionIdentifier.ToLower())
            {
                _actionLogWriter.Enqueue(actionLog);
                _actionLogBatcher.Enqueue(actionLog);
            }
        }
    }

    #endregion
}
