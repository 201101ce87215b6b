/*
 * Captures the text of the active query window as a history entry and offers commands that open
 * the options, search, main and history views. A command handler calls CaptureActiveQuery, which
 * filters by window type, enabled save options, text size and an exclusion prefix. It then builds
 * a C13ActionLogEntry and hands it to the history window, the log writer and the flusher queue.
 * First stops the writer and the flusher timer and then saves the settings singleton. Every member
 * runs its body between the OnEntry, OnException and OnExit calls of a PostSharp aspect, and an
 * exception handled with Continue or Return is swallowed rather than rethrown.
 */
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.SqlHistory;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;

[ComVisible(false)]
public partial class SqlHistoryCapture : CaptureBase
{
    /// <summary>
    /// Gets each entry that passes every filter in CaptureActiveQuery through Record, and First
    /// stops it before the flusher.
    /// </summary>
    private C13ActionLogWriter logWriter;

    /// <summary>
    /// Gets the same entry as the writer through EnqueueEntry; First stops its timer right after
    /// the writer stops.
    /// </summary>
    private ActionLogFlusher logFlusher;

    /// <summary>
    /// Gets every captured entry while current-window history is enabled, including entries that
    /// the exclusion prefix later keeps out of the writer and flusher.
    /// </summary>
    private C13HistoryWindowController historyWindow;

    private EditorSession editorSession;

    /// <summary>
    /// Keyed by window handle; CaptureActiveQuery overwrites a window's value with each recorded
    /// capture time, so each window keeps only its latest time, and excluded captures leave it
    /// unchanged.
    /// </summary>
    private Dictionary<IntPtr, DateTime> lastExecutionTimes = new Dictionary<IntPtr, DateTime>();

    /// <summary>
    /// Runs once, before the first use of the type, and stores a flag in the shared settings
    /// context so that every later ActionLoggerSettings.Instance() caller can see it.
    /// </summary>
    static SqlHistoryCapture()
    {
        // Reserved is called before the aspect's OnEntry hook, so that call comes ahead of any
        // hook.
        TracingAspectSetFour.Reserved();
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectSetFour.ConstructorAspect.OnEntry(args);
        try
        {
            ActionLoggerSettings.Instance().Context["UseWackyTipsBalloon"] = "true";
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ConstructorAspect.OnException(args);
            // With Continue or Return the constructor ends and the flag may be left unset.
            // ThrowException rethrows args.Exception, and the default case rethrows the original
            // exception; the runtime reports either one to callers as a
            // TypeInitializationException.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ConstructorAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Returns the input with some characters wrapped in square brackets and an N put before
    /// others; which characters qualify comes from TableAccessor values. A null input throws inside
    /// the try, so under Continue the result is null.
    /// </summary>
    public static string EscapeSqlIdentifier(string value)
    {
        string result = null;
        Arguments<string> arguments = new Arguments<string>();
        arguments.Arg0 = value;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectSetFour.RefreshRequestAspect.OnEntry(args);
        try
        {
            // Walking from the end means an insert at i or i+1 only shifts characters that have
            // already been visited, so the indexes still to be checked stay valid.
            for (int i = value.Length - 1; i >= 0; i--)
            {
                char c = value[i];
                // The closing bracket goes in first at i+1 so that the opening bracket at i
                // doesn't move it. For example, if the middle character of "xyz" qualifies, "xyz"
                // becomes "xy]z" and then "x[y]z".
                if (c == TableAccessor.IntAt(97) || c == TableAccessor.IntAt(177) || c == TableAccessor.IntAt(90) || c == TableAccessor.IntAt(95))
                {
                    value = value.Insert(i + 1, "]");
                    value = value.Insert(i, "[");
                }
                // The N goes at index i, so if a character meets both tests the N ends up in front
                // of the opening bracket, giving N[c].
                if (c == TableAccessor.IntAt(226))
                {
                    value = value.Insert(i, "N");
                }
            }
            result = value;
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.RefreshRequestAspect.OnException(args);
            // Continue returns the value built so far, which is null if the failure came before
            // the assignment. Return uses whatever ReturnValue the aspect set, and a non-string
            // there makes the cast throw.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (string)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.RefreshRequestAspect.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Stops the writer and the flusher timer before the settings are saved. An exception in any
    /// step skips every later step, including the Save, and under Continue or Return it is
    /// swallowed.
    /// </summary>
    public override void First()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectSetFour.ParameterlessAspect.OnEntry(args);
        try
        {
            logWriter.Stop();
            logFlusher.StopTimer();
            editorSession.m();
            historyWindow.SaveStartupVisibility();
            ActionLoggerSettings.Instance().Save();
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ParameterlessAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ParameterlessAspect.OnExit(args);
        }
    }

    /// <summary>
    /// The signature fits a BackgroundWorker DoWork handler. Sender and e are only copied into the
    /// aspect arguments, and e.Result and e.Cancel are never set.
    /// </summary>
    private void HandleDoWork(object sender, DoWorkEventArgs e)
    {
        Arguments<object, DoWorkEventArgs> arguments = new Arguments<object, DoWorkEventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectSetFour.PrivateWorkAspect.OnEntry(args);
        try
        {
            c();
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectSetFour.PrivateWorkAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.PrivateWorkAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Returns the ActionLoggerSettings singleton. If the aspect chooses Continue after a failure,
    /// the getter returns null.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get
        {
            ApplicationSettingsBase result = null;
            MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
            TracingAspectSetFour.ExtraAspectFour.OnEntry(args);
            try
            {
                result = ActionLoggerSettings.Instance();
            }
            catch (Exception e)
            {
                args.Exception = e;
                TracingAspectSetFour.ExtraAspectFour.OnException(args);
                switch (args.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                        args.Exception = null;
                        break;
                    case FlowBehavior.Return:
                        args.Exception = null;
                        result = (ApplicationSettingsBase)args.ReturnValue;
                        break;
                    case FlowBehavior.ThrowException:
                        throw args.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                TracingAspectSetFour.ExtraAspectFour.OnExit(args);
            }
            return result;
        }
    }

    /// <summary>
    /// Returns true once the modal dialog closes, whatever the user chose in it, and false only
    /// when a swallowed exception leaves the default.
    /// </summary>
    private bool ShowOptions()
    {
        bool result = false;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectSetFour.ExtraAspectFive.OnEntry(args);
        try
        {
            // ShowDialog blocks until the dialog closes, and the using block then disposes it.
            using (C13OptionsDialog dialog = new C13OptionsDialog())
            {
                dialog.ShowDialog();
            }
            result = true;
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ExtraAspectFive.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (bool)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ExtraAspectFive.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Opens the search form without blocking and returns true as soon as Show succeeds. The form
    /// is passed a callback bound to editorSession, and it is not disposed here.
    /// </summary>
    private bool ShowSearch()
    {
        bool result = false;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectSetFour.ExtraAspectSix.OnEntry(args);
        try
        {
            SearchForm form = new SearchForm(base.b, new Action<string>(editorSession.l));
            form.Show(Explorer.e);
            result = true;
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ExtraAspectSix.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (bool)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ExtraAspectSix.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Works like ShowSearch but opens MainForm with the same owner and callback, and returns true
    /// once Show succeeds.
    /// </summary>
    private bool ShowMainForm()
    {
        bool result = false;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectSetFour.ExtraAspectSeven.OnEntry(args);
        try
        {
            MainForm form = new MainForm(base.b, new Action<string>(editorSession.l));
            form.Show(Explorer.e);
            result = true;
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ExtraAspectSeven.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (bool)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ExtraAspectSeven.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Makes the history tool window visible. The true result only means that the call didn't
    /// throw.
    /// </summary>
    private bool ShowHistoryWindow()
    {
        bool result = false;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectSetFour.ExtraAspectEight.OnEntry(args);
        try
        {
            historyWindow.SetWindowVisible(true);
            result = true;
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ExtraAspectEight.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (bool)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ExtraAspectEight.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Shows an error box when editorSession.g() returns true and still returns true in that case,
    /// so the result only reports that no exception escaped.
    /// </summary>
    private bool SyncSettings()
    {
        bool result = false;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectSetFour.ExtraAspectNine.OnEntry(args);
        try
        {
            if (editorSession.g())
            {
                // The button and icon values are cast from TableAccessor entries rather than named
                // enum members.
                MessageBox.Show("Process exited with nonzero exit code.", "Error syncing 'pack settings' to TFS.", (MessageBoxButtons)TableAccessor.IntAt(0), (MessageBoxIcon)TableAccessor.IntAt(43));
            }
            result = true;
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ExtraAspectNine.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (bool)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ExtraAspectNine.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Ignores guid and id, so every command this handler is attached to triggers a capture.
    /// cancelDefault is never assigned, so the default command action still runs.
    /// </summary>
    private void HandleExecuteCommand(string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault)
    {
        // The ref parameters are copied into the aspect arguments by value, so changes the aspect
        // makes to these arguments never reach the caller's variables.
        Arguments<string, int, object, object, bool> arguments = new Arguments<string, int, object, object, bool>();
        arguments.Arg0 = guid;
        arguments.Arg1 = id;
        arguments.Arg2 = customIn;
        arguments.Arg3 = customOut;
        arguments.Arg4 = cancelDefault;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectSetFour.ExtraAspectEleven.OnEntry(args);
        try
        {
            CaptureActiveQuery();
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ExtraAspectEleven.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ExtraAspectEleven.OnExit(args);
        }
    }

    /// <summary>
    /// Builds one history entry from the active query window and sends it on, or returns early at
    /// the first failed check: window type, enabled outputs, document, size, empty text, or the
    /// exclusion prefix.
    /// </summary>
    private void CaptureActiveQuery()
    {
        UIConnectionGroupInfo connectionGroup = null;
        string connectionName = null;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectSetFour.ExtraAspectTwelve.OnEntry(args);
        try
        {
            Window activeWindow = base.b.q.ActiveWindow;
            // Only windows whose numeric Type equals this table value are captured; any other
            // window returns before the settings are read.
            if ((int)activeWindow.Type != TableAccessor.IntAt(27))
            {
                return;
            }
            // If file saving, database saving and current-window history are all off, there is
            // nowhere to send an entry, so nothing is read.
            if (!ActionLoggerSettings.Instance().FileSaveEnabled && !ActionLoggerSettings.Instance().DbSaveEnabled && !ActionLoggerSettings.Instance().CurrentWindowHistoryEnabled)
            {
                return;
            }
            TextDocument textDocument = Explorer.a(activeWindow);
            if (textDocument == null)
            {
                return;
            }
            string caption = activeWindow.Caption;
            EditPoint editPoint = null;
            EditPoint editPoint2 = null;
            bool checkExclusion = false;
            // With no selection the whole document is taken, and the exclusion check is skipped.
            // Exclusions apply only to selected text, and only when EnableExclusions is on.
            if (textDocument.Selection.IsEmpty)
            {
                editPoint = textDocument.StartPoint.CreateEditPoint();
                editPoint2 = textDocument.EndPoint.CreateEditPoint();
            }
            else
            {
                if (ActionLoggerSettings.Instance().EnableExclusions)
                {
                    checkExclusion = true;
                }
                editPoint = textDocument.Selection.TopPoint.CreateEditPoint();
                editPoint2 = textDocument.Selection.BottomPoint.CreateEditPoint();
            }
            // The character span between the two points is scaled by one table value and compared
            // against MaxLOC times the square of another, as decimals. Text over that limit is
            // dropped without any message.
            if ((decimal)((editPoint2.AbsoluteCharOffset - editPoint.AbsoluteCharOffset) * TableAccessor.IntAt(4)) > ActionLoggerSettings.Instance().MaxLOC * new decimal(TableAccessor.IntAt(228)) * new decimal(TableAccessor.IntAt(228)))
            {
                return;
            }
            string text = string.Empty;
            if (textDocument.Selection.Text == string.Empty)
            {
                text = editPoint.GetLines(editPoint.Line, editPoint2.Line + 1);
            }
            else
            {
                text = textDocument.Selection.Text;
            }
            if (text == string.Empty)
            {
                return;
            }

            // With an active connection the name is server.database, for example "S1.Db". A
            // missing database name becomes the placeholder.
            UIConnectionInfo activeConnectionInfo = base.b.z.f;
            connectionGroup = base.b.z.g;
            connectionName = "??????";
            if (activeConnectionInfo != null)
            {
                string databaseName = UIConnectionInfoUtil.GetDatabaseName(activeConnectionInfo);
                if (databaseName == null)
                {
                    databaseName = "??????";
                }
                connectionName = string.Concat(activeConnectionInfo.ServerName, ".", databaseName);
            }
            else if (connectionGroup != null && connectionGroup.Count > 1)
            {
                // A group is used only when it holds more than one connection. Its name is joined
                // with the first member's database, so a group of exactly one connection falls
                // through to the placeholder name.
                string databaseName = UIConnectionInfoUtil.GetDatabaseName(connectionGroup.First());
                if (databaseName == null)
                {
                    databaseName = "??????";
                }
                connectionName = string.Concat(connectionGroup.Name, ".", databaseName);
            }

            C13ActionLogEntry entry = default(C13ActionLogEntry);
            entry.a = DateTime.Now;
            // Strips these default caption phrases so that untitled windows aren't stored under a
            // generic label. All other caption text is kept.
            entry.c = caption.Replace("Unsaved File", "").Replace("Untitled File", "").Replace("Untitled Report", "")
                .Replace("SQL Results File", "");
            entry.d = text;
            entry.e = WindowsIdentity.GetCurrent().Name;
            // Joins the machine name and the connection name with a separator string taken from
            // StringTable.
            entry.f = string.Concat(Environment.MachineName, StringTable.fh(18221), connectionName);
            entry.g = WindowHelper.GetVisibleControlColor(base.b.z.j);
            entry.h = activeWindow.HWnd;
            // The history window is given the entry before the exclusion check, so an excluded
            // query still appears there but is neither timed, written nor queued.
            if (ActionLoggerSettings.Instance().CurrentWindowHistoryEnabled)
            {
                historyWindow.AddEntry(entry);
            }
            if (checkExclusion)
            {
                string prefix = text.TrimStart();
                // Leading whitespace is trimmed, and the prefix is cut to the identifier's length,
                // or to the text's length if the text is shorter. For example, with identifier
                // "Skip", the text "  SKIP select 1" gives "skip", which matches, so the method
                // returns.
                prefix = prefix.Substring(0, Math.Min(ActionLoggerSettings.Instance().ExclusionIdentifier.Length, prefix.Length)).ToLower();
                if (prefix == ActionLoggerSettings.Instance().ExclusionIdentifier.ToLower())
                {
                    return;
                }
            }
            // The timestamp is stored before the writer and flusher get the entry, so if Record
            // throws, the window's time is already updated while the flusher never receives the
            // entry.
            lastExecutionTimes[activeWindow.HWnd] = entry.a;
            logWriter.Record(entry);
            logFlusher.EnqueueEntry(entry);
        }
        catch (Exception e)
        {
            args.Exception = e;
            TracingAspectSetFour.ExtraAspectTwelve.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectSetFour.ExtraAspectTwelve.OnExit(args);
        }
    }
}
