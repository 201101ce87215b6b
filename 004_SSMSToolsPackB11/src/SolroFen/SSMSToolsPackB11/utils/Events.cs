/*
 * Tracks the script windows of the SQL Server Management Studio shell and maps between DTE windows
 * and documents, shell window frames, the controls they host, text views and the connection info
 * attached to them. The constructor stores the add-in context, seeds the static active-window
 * field with the main window and hooks window events, so that ActivateWindow updates menu buttons
 * and hands the active editor to the output window. Most lookups resolve a DTE document to its
 * frame by its full path, read the frame's DocView property to get the hosted control, and then
 * take either the code window's last active view or a Connection property read by reflection. New
 * scripts are created through the shell's script factory, and the new window is then read back
 * from the DTE active document. CommandEventBridge keeps a list of CommandSink objects whose
 * methods forward command events to caller-supplied delegates.
 */
using System;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;
using EnvDTE;
using System.Collections.Generic;
using EnvDTE80;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using System.Data;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Text.Editor;
using System.IO;
using Microsoft.VisualStudio;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;
using System.Linq;
using System.Reflection;

public class ScriptWindowManager
{
    /// <summary>
    /// Static, so it is shared by every manager instance; in the code shown it is set only in the
    /// constructor, so ActiveWindow returns the main window.
    /// </summary>
    private static EnvDTE.Window lastActiveDocument;
    /// <summary>
    /// The sinks are held as fields so that repeated Subscribe calls reuse the same sink object.
    /// </summary>
    private DocumentEventSink wnd2;
    private WindowEventSink wnd1;
    private AddInContext package;

    public ScriptWindowManager(AddInContext package)
    {
        this.package = package;

        lastActiveDocument = package.dte.MainWindow;
        wnd1 = new WindowEventSink();
        wnd2 = new DocumentEventSink();

        // Both event-args parameters are null here, so the only handler passed is ActivateWindow
        // in the last-active slot.
        SubscribeWindowEvents(null, null, new WindowEventSink.WindowEventHandler(ActivateWindow));
    }

    // активация окна
    private void ActivateWindow(EnvDTE.Window windowActive, EnvDTE.Window windowGotFocus)
    {
        // Windows without a document, such as tool windows, leave every menu button disabled
        // except the one captioned "Start with Selection", which is always enabled.
        bool hasDocument = windowActive.Document != null;
        foreach (Microsoft.VisualStudio.CommandBars.CommandBarControl btn in package.menu.container.Controls)
            if (btn.Caption == "Start with Selection")
                btn.Enabled = true;
            else
                btn.Enabled = hasDocument;
        // GetTextView returns null when the frame does not host a code window, so SelectEditor can
        // receive null.
        if (hasDocument)
            package.outWindow.SelectEditor(GetTextView(windowActive.Document));
    }

    // подписка на событие EnvDTE.WindowEvents windowGotFocus
    public void SubscribeWindowEvents(WindowEventSink.WindowEventArgs windowGotFocus,
        WindowEventSink.WindowEventArgs windowActivate, WindowEventSink.WindowEventHandler lastActive)
    {
        // A null filter asks DTE for the events of all windows rather than one window.
        var dte2 = package.dte.Events.get_WindowEvents(null);
        wnd1.GotFocusEventSink(dte2, windowGotFocus, windowActivate, lastActive);
    }

    public void SubscribeDocumentEvents(DocumentEventSink.DocumentEventHandler documentOpened, DocumentEventSink.DocumentEventArgs documentOpening,
        DocumentEventSink.DocumentEventArgs documentSaved, DocumentEventSink.DocumentEventArgs documentSaving)
    {
        var dte2 = package.dte.Events.get_DocumentEvents(null);
        wnd2.DocEventSink(dte2, documentOpened, documentOpening, documentSaved, documentSaving);
    }

    public static EnvDTE.Window ActiveWindow
    {
        get { return lastActiveDocument; }
    }
    public IVsWindowFrame GetWindowFrame(EnvDTE.Window window)
    {
        return FindWindowFrame(window.Document);
    }
    public IVsWindowFrame FindWindowFrame(Document document)
    {
        IVsWindowFrame fr;
        try
        {
            if (document == null) return null;

            // The lookup key is the document's folder plus its file name, for example "C:\q\" and
            // "a.sql" give "C:\q\a.sql".
            var path = Path.Combine(document.Path, document.Name);

            Microsoft.VisualStudio.Shell.VsShellUtilities.IsDocumentOpen(
                Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.ServiceProvider, 
                path, 
                VSConstants.LOGVIEWID_Primary,
                out var uiHierarchy, out _, out fr);
        }
        catch(Exception e)
        {
            // Any failure in the lookup is logged and reported as null, the same as having no
            // document.
            TraceLog.LogException("GetWindowFrame", e.Message, e);
            return null;
        }

        return fr;
    }

    public bool GetWindowFlag(EnvDTE.Window window)
    {
        object ret = null;
        // When there is no frame the call is skipped and ret stays null, and
        // Convert.ToBoolean(null) returns false, so a missing window reads as an unset flag.
        this.GetWindowFrame(window)?.GetProperty(ValueDecoder.fh(180), out ret);
        return Convert.ToBoolean(ret);
    }

    public int SetWindowFlag(EnvDTE.Window window)
    {
       // Writes true to the same frame property id that GetWindowFlag reads, and returns the
       // HRESULT from SetProperty.
       return this.GetWindowFrame(window)
                     .SetProperty(ValueDecoder.fh(180), true);
    }
    // получить информацию о соединении из окна
    public UIConnectionInfo GetConnectionInfoFromFrame(IVsWindowFrame wf)
    {
        if (wf == null) return null;
        object typecontrol;
        wf.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out typecontrol);
        // Only WinForms controls are handled; any other DocView object gives null.
        if (typecontrol is Control == false) return null;
        Control c = (Control)typecontrol;

        // The Connection property is looked up by name, so any control type that exposes it works,
        // and a value that is not a UIConnectionInfo becomes null.
        PropertyInfo pinfo = c.GetType().GetProperty("Connection");
        if (pinfo != null)
            return pinfo.GetValue(c, null) as UIConnectionInfo;

        return null;
    }
    public UIConnectionInfo GetConnectionInfo(EnvDTE.Window window)
    {
        return GetConnectionInfoFromFrame(GetWindowFrame(window));
    }

    // получить тип текущего открытого соединения
    public UIConnectionInfo CurrentConnectionInfo
    {
        get
        {
            Control c = FrameControl;
            if (c == null) return null;

            if (c is Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)
            {
                SqlScriptEditorControl r = (Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)c;

                // A script window with several connections gives null rather than one of them, for
                // example a list with Count 3 returns null, while a null list or one entry returns
                // r.Connection.
                if (r.ConnectionInfoList == null || r.ConnectionInfoList.Count <= 1)
                    return r.Connection;
                else
                    return null;
            }

            // Other control types get the same rule through reflection: a Connection property is
            // required, and a ConnectionInfoList is only checked when it is a List of
            // UIConnectionInfo.
            PropertyInfo connection = c.GetType().GetProperty("Connection");
            if (connection == null) return null;

            PropertyInfo infos = c.GetType().GetProperty("ConnectionInfoList");
            if (infos != null)
            {
                List<UIConnectionInfo> infoslist = infos.GetValue(c, null) as List<UIConnectionInfo>;
                if (infoslist != null && infoslist.Count > 1)
                    return null;
            }

            return connection.GetValue(c, null) as UIConnectionInfo;
        }
    }
    public UIConnectionGroupInfo CurrentConnectionGroupInfo
    {
        get
        {
            // Only the SQL script editor exposes a connection group; every other control gives
            // null.
            Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl c = this.FrameControl as Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl;
            if (c == null) return null;
            return c.ConnectionInfoList;
        }
    }

    // получить тип текущего открытого соединения ADO.NET
    public IDbConnection GetConnection(EnvDTE.Window window)
    {
        Control c = GetFrameControl(window.Document);
        if (c == null) return null;

        // Reads a private field of the hosted control, then a private field of that value; the
        // field names must match the control's implementation exactly.
        FieldInfo _connInfo =
            c.GetType().GetField("_connInfo", BindingFlags.NonPublic | BindingFlags.Instance);
        if (_connInfo == null) return null;

        ICloneable cinfo = _connInfo.GetValue(c) as ICloneable;
        if (cinfo == null) return null;
        object info = cinfo.GetType().GetField("m_uiConnectionInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cinfo);

        // The connection text is the ToString of the inner value with a timeout appended, so that
        // text must be empty or end in a semicolon for the result to parse as one connection
        // string.
        string conntionstr = info.ToString() + "Connection Timeout=30;";
        // The connection is returned without being opened; the caller opens and disposes it.
        return new System.Data.SqlClient.SqlConnection(conntionstr);
    }
    // открыть окно, с новым скриптом
    public EnvDTE.Window OpenScriptWindow(string namefile, UIConnectionInfo info)
    {
        // A document whose FullName equals namefile exactly (case-sensitive) is reused and
        // activated instead of creating a second window.
        foreach (EnvDTE.Document d in package.dte.Documents)
            if (d.FullName == namefile)
            {
                EnvDTE.Window wnd = d.ActiveWindow;
                d.ActiveWindow.Activate();
                return wnd;
            }

        IScriptFactory scr = ShellServices.ScriptFactory;

        if (scr == null) return null;

        // The factory's open mode is saved, forced to SqlFile when no connection is given, and
        // restored in finally whether or not CreateNewScript throws.
        var fmode = scr.OpenFileMode;
        if (info == null)
            scr.OpenFileMode = OpenFileModeEnum.SqlFile;
        try
        {
            scr.CreateNewScript(namefile, info, null);
        }
        catch
        {
            throw;
        }
        finally
        {
            scr.OpenFileMode = fmode;
        }

        // The new window is found through DTE's active document, which depends on CreateNewScript
        // leaving the new script active.
        if (package.dte.ActiveDocument == null) return null;

        var wnd2 = package.dte.ActiveDocument.ActiveWindow;
        if (wnd2 != null)
            wnd2.Activate();
        return wnd2;
    }
    // новое окно с скриптом
    public EnvDTE.Window NewScriptWindow(UIConnectionInfo ci)
    {
        IScriptFactory scr = ShellServices.ScriptFactory;
        if (scr == null) return null;

        object o = scr.CreateNewBlankScript(ScriptType.Sql, ci, null);
        // As in OpenScriptWindow, the new script is taken to be DTE's active document.
        if (package.dte.ActiveDocument == null) return null;

        EnvDTE.Window wnd = package.dte.ActiveDocument.ActiveWindow;

        if (wnd != null)
            wnd.Activate();

        return wnd;
    }
    // новое окно для текущего соединения
    public EnvDTE.Window NewScriptForActiveConnection()
    {
        IScriptFactory scr = ShellServices.ScriptFactory;

        if (scr == null) return null;

        // With no connection in the active window, a blank script is opened without a connection.
        if (scr.CurrentlyActiveWndConnectionInfo == null)
            return NewScriptWindow(null);

        return NewScriptWindow(scr.CurrentlyActiveWndConnectionInfo.UIConnectionInfo);
    }

    // текущее окно
    public IVsWindowFrame CurrentFrame
    {
        get
        {
            if (ShellServices.MonitorSelection == null) return null;
            object o = null;
            // CurrentFrame and ActiveFrame differ only in the selection element id passed here,
            // and each returns null when the value is not a window frame.
            ShellServices.MonitorSelection.GetCurrentElementValue(2, out o);
            return o as IVsWindowFrame;
        }
    }
    // текущее окно другой метод
    public IVsWindowFrame ActiveFrame
    {
        get
        {
            if (ShellServices.MonitorSelection == null) return null;
            object o = null;
            ShellServices.MonitorSelection.GetCurrentElementValue(1, out o);
            return o as IVsWindowFrame;
        }
    }
    // текущий объект управления окна
    public Control FrameControl
    {
        get
        {
            if (this.CurrentFrame == null) return null;
            object o;
            // CurrentFrame is read again here, so the frame is looked up twice per call.
            this.CurrentFrame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out o);
            return o as Control;
        }
    }
    // текущее окно редактирование
    public IVsTextView ActiveTextView
    {
        get
        {
            Control c = this.FrameControl;

            IVsTextView textView = null;
            // Only a code window yields a text view; any other control gives null.
            if (c is IVsCodeWindow)
                ((IVsCodeWindow)c).GetLastActiveView(out textView);
            return textView;
        }
    }

    // строка состояния
    public StatusStrip StatusBar
    {
        // Looks only at the direct child controls of the frame's control and returns the first
        // StatusStrip, or null when there is no control or no strip.
        get { return this.FrameControl?.Controls.OfType<StatusStrip>().FirstOrDefault(); }
    }
    public EnvDTE.Document FindDocumentByView(IVsTextView pView)
    {
        if (pView == null)
            return null;

        try
        {
            // Scans every open document and compares the given view by reference with each code
            // window's last active view, so a view that is not the last active pane of its window
            // does not match; any exception ends the scan with null.
            foreach (EnvDTE.Document document in package.dte.Documents)
            {
                IVsWindowFrame wf = FindWindowFrame(document);

                if (wf == null) continue;

                object o;
                wf.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out o);
                if (o is IVsCodeWindow == false) continue;

                IVsTextView viewdoc; ((IVsCodeWindow)o).GetLastActiveView(out viewdoc);

                if (pView == viewdoc)
                    return document;
            }
        }
        catch { }
        return null;
    }

    // документ -> окно
    public Control GetFrameControl(EnvDTE.Document doc)
    {
        // Only frames of the concrete WindowFrame class are accepted; any other IVsWindowFrame
        // implementation gives null.
        var mwf = this.FindWindowFrame(doc) as Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame;
        if (mwf == null) return null;
        object typecontrol;
        mwf.GetProperty((int)Microsoft.VisualStudio.Shell.Interop.__VSFPROPID.VSFPROPID_DocView, out typecontrol);
        return typecontrol as Control;
    }
    // документ -> окно редактирования
    public IVsTextView GetTextView(EnvDTE.Document doc)
    {
        Control c = this.GetFrameControl(doc);
        if (c == null)
            return null;

        IVsTextView textView = null;
        if (c is IVsCodeWindow)
            ((IVsCodeWindow)c).GetLastActiveView(out textView);
        return textView;
    }
    // окно -> документ
    public EnvDTE.Document FindDocumentByControl(Control ctrl)
    {
        if (ctrl == null) return null;
        try
        {
            foreach (EnvDTE.Document document in package.dte.Documents)
            {
                IVsWindowFrame wf = FindWindowFrame(document);
                if (wf == null) continue;
                object o;
                wf.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out o);
                // Matching is by object reference between the frame's DocView and the given
                // control.
                if (o != ctrl) continue;

                return document;
            }
        }
        catch { }
        return null;
    }
    public IWpfTextView GetWpfTextView2(IVsTextView pTextView)
    {
        // The editor adapter service comes from the MEF component model, fetched through the
        // service provider in the SSMS service cache.
        IComponentModel componentModel = (IComponentModel)(Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.ServiceProvider.GetService(typeof(SComponentModel)));
        IVsEditorAdaptersFactoryService editorAdapter = componentModel.GetService<IVsEditorAdaptersFactoryService>();
        IWpfTextView wpfTextView = editorAdapter.GetWpfTextView(pTextView);

        return wpfTextView;
    }
}

[System.Runtime.InteropServices.ComVisible(false)]
public partial class CommandEventBridge
{
    /// <summary>
    /// Every sink created by AddCommandSink is kept here, and nothing in this code removes one, so
    /// adding handlers for the same events twice creates two sinks.
    /// </summary>
    List<CommandSink> items = new List<CommandSink>();
    public delegate void BeforeCommandHandler(string Guid, int ID, ref object CustomIn, ref object CustomOut, ref bool CancelDefault);
    public delegate void AfterCommandHandler(string Guid, int ID, ref object CustomIn, ref object CustomOut);

    public void AddCommandSink(CommandEvents self, BeforeCommandHandler h, AfterCommandHandler r)
    {
        CommandSink ev1 = new CommandSink(self, h, r);
        items.Add(ev1);
    }

    private partial class CommandSink
    {
        CommandEvents wnd;
        BeforeCommandHandler bc;
        AfterCommandHandler ac;
        /// <summary>
        /// Adapts the command event's by-value CustomIn and CustomOut to the handler's ref
        /// parameters, so a handler's changes to them stay in local copies, while CancelDefault is
        /// passed by ref and a handler can set it to cancel the command.
        /// </summary>
        void _BeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
        {
            if (bc != null)
                bc(Guid, ID, ref CustomIn, ref CustomOut, ref CancelDefault);
        }
        void _AfterExecute(string Guid, int ID, object CustomIn, object CustomOut)
        {
            // The after-execute handler is optional; when ac is null the event is ignored.
            if (ac != null)
                ac(Guid, ID, ref CustomIn, ref CustomOut);
        }
    }
}
