/*
 * Connects the Visual Studio automation model (EnvDTE windows and documents) to the editor shell's
 * frames, views and SQL editor controls. The constructor stores the host, records the main window
 * and subscribes to window focus changes so menu state follows the focused window. Most lookups go
 * from a Document or Window to its IVsWindowFrame, then read the frame's DocView and cast or
 * reflect on it. Lookups that cannot resolve a frame, control or property return null instead of
 * throwing. Script-opening methods ask the SQL script factory to create a script and then take
 * whatever document DTE reports as active.
 */
using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// Helper class that lets you work with Documents and Windows easier.
/// </summary>
public class WindowCoordinator
{
    WindowEventBinder w;
    DocumentEventBinder d;
    DteHost c;
    /// <summary>
    /// Static, so every instance shares it and the most recently constructed coordinator sets it;
    /// it holds the main window captured at construction and is never updated on focus changes
    /// here.
    /// </summary>
    static Window activeWindow;

    public WindowCoordinator(DteHost c)
    {
        this.c = c;
        activeWindow = c.DTE.MainWindow;
        w = new WindowEventBinder();
        d = new DocumentEventBinder();
        // Only the focus handler is supplied; the window-created and window-closed slots receive
        // null.
        HookWindowEvents(null, null, MenuChanges);
    }

    /// <summary>
    /// Runs on each window focus change: toggles main menu items and, for document windows, hands
    /// the focused text view to the document command manager.
    /// </summary>
    void MenuChanges(Window GotFocus, Window LostFocus)
    {
        bool IsDoc = GotFocus.Document != null;
        // iterate over the main menu controls
        for (int i = 1; i <= c.CE.MainMenu.Controls.Count; i++)
        {
            CommandBarControl m = c.CE.MainMenu.Controls[i];
            switch (m.Caption)
            {
                // The SQL Editor menu stays enabled in every case, while every other top-level
                // menu is enabled only when the focused window holds a document.
                case "&SQL Editor":
                    m.Enabled = true;
                    continue;
                default:
                    m.Enabled = IsDoc;
                    break;
            }
        }

        if (IsDoc)
        {
            // A null view is possible here when the document's view is not a code window, since
            // GetTextView then returns null.
            IVsTextView view = GetTextView(GotFocus.Document);
            c.DocumentCommands.SaveActiveDocumentCommandManager(view);
        }
    }

    public void HookWindowEvents(WindowEventBinder.WindowHandler winA,
        WindowEventBinder.WindowHandler winC, 
        WindowEventBinder.WindowFocusHandler win)
    {
        WindowEvents ww = c.DTE.Events.get_WindowEvents(null);
        w.Subscribe(ww, winA, winC, win);
    }

    public void HookDocumentEvents(DocumentEventBinder.DocumentOpeningHandler docOpening,
        DocumentEventBinder.DocumentCheckHandler docC, 
        DocumentEventBinder.DocumentCheckHandler docO, 
        DocumentEventBinder.DocumentCheckHandler docN)
    {
        DocumentEvents docUpdate = c.DTE.Events.get_DocumentEvents(null);
        d.Subscribe(docUpdate, docOpening, docC, docO, docN);
    }

    public static Window MainWindow 
    { 
        get 
        {
            return activeWindow; 
        } 
    }

    public IVsWindowFrame GetWindowFrame(Window window)
    {
        return GetDocumentFrame(window.Document);
    }

    /// <summary>
    /// Resolves a document's frame by its full path using the primary logical view, returning null
    /// for a null document or one that is not open.
    /// </summary>
    public IVsWindowFrame GetDocumentFrame(Document Document)
    {
        IVsWindowFrame windowFrame = null;
        try
        {
            if (Document == null)
            {
                return null;
            }
            //we need to use the full path here
            string fullname = System.IO.Path.Combine(Document.Path, Document.Name);
            IVsUIHierarchy hier;
            uint itemid;
            Microsoft.VisualStudio.Shell.VsShellUtilities.IsDocumentOpen(Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.ServiceProvider, fullname, Microsoft.VisualStudio.VSConstants.LOGVIEWID_Primary, out hier, out itemid, out windowFrame);
        }
        catch (Exception ex)
        {
            // Exceptions are logged and not rethrown, so callers see only the frame value, which
            // is null if the lookup never set it.
            TraceLog.LogError("Error finding frame: {0}", ex.Message, ex);
        }
        return windowFrame;
    }

    public bool IsWindowLocked(Window Window)
    {
        // When no frame is found the GetProperty call is skipped, value stays null and
        // Convert.ToBoolean(null) yields false.
        Object value = null;
        GetWindowFrame(Window)?.GetProperty((int)__VSFPROPID5.VSFPROPID_IsPinned, out value);
        return Convert.ToBoolean(value);
    }

    public int SetWindowLocked(Window Window)
    {
        // Returns the HRESULT from SetProperty, so 0 (S_OK) means the pin state was applied.
        return GetWindowFrame(Window).SetProperty((int)__VSFPROPID5.VSFPROPID_IsPinned, true);
    }

    /// <summary>
    /// Reads the frame's document view and, if it is a WinForms control, reflects on a public
    /// "ConnectionInfo" property; any missing piece yields null.
    /// </summary>
    public Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo GetConnectionInfo(IVsWindowFrame wf)
    {
        if (wf == null)
        {
            return null;
        }

        object prop;

        wf.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out prop);

        Control e = prop as Control;

        if (e == null)
        {
            return null;
        }

        System.Reflection.PropertyInfo ci = e.GetType().GetProperty("ConnectionInfo");

        if (ci == null)
        {
            return null;
        }

        return ci.GetValue(e, null) as Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo;
    }

    public Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo GetConnectionInfoForWindow(Window Window)
    {
        return GetConnectionInfo(GetWindowFrame(Window));
    }

    /// <summary>
    /// Returns the single connection of the active document view, or null when the view has none or
    /// is bound to more than one server.
    /// </summary>
    public Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo ActiveConnectionInfo
    {
        get
        {
            Control d = WindowFrameControl;
            if (d == null)
            {
                return null;
            }
            Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl ecPeek = d as Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl;
            if (ecPeek != null)
            {
                // A script editor with, for example, three entries in ConnectionInfoList returns
                // null; with zero or one entry it returns its Connection.
                if (ecPeek.ConnectionInfoList != null && ecPeek.ConnectionInfoList.Count > 1)
                {
                    return null;
                }

                return ecPeek.Connection;

            }

            // Views that are not script editors are inspected by reflection, since the connection
            // properties are read by name.
            var ci = d.GetType().GetProperty("ConnectionInfo");
            if (ci == null)
            {
                return null;
            }
            var ciq = d.GetType().GetProperty("ConnectionInfoQuery");
            if (ciq == null)
            {
                return ci.GetValue(d, null) as Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo;
            }

            List<Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo> list 
                = ciq.GetValue(d, null) as List<Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo>;

            // A null or single-item ConnectionInfoQuery list counts as one connection; two or more
            // items give null, matching the script editor branch above.
            if (list == null || list.Count <= 1)
            {
                return ci.GetValue(d, null) as Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo;
            }
            
            return null;
        }
    }

    /// <summary>
    /// Returns the connection list only for the SQL script editor; any other active view gives
    /// null.
    /// </summary>
    public Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionGroupInfo  ConnectionGroupInfo
    {
        get
        {
            Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl d 
                = WindowFrameControl as Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl;
            if (d != null)
            {
                return d.ConnectionInfoList;
            }

            return null;
        }
    }

    /// <summary>
    /// Builds a new, unopened SqlConnection from the connection string held in the document
    /// control's non-public connection factory fields; the caller owns and must dispose it.
    /// </summary>
    public IDbConnection GetDbConnection(Window w)
    {
        Control d = GetDocumentControl(w.Document);
        if (d == null)
        {
            return null;
        }
        var f = d.GetType().GetField("m_connectionFactory", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        if (f == null)
        {
            return null;
        }

        System.ICloneable cs = f.GetValue(d) as System.ICloneable;
        if (cs == null)
        {
            return null;
        }

        string cn = cs.GetType().GetField("m_connectionString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cs).ToString();

        // Connect Timeout is in seconds, so 600 allows ten minutes to establish the connection.
        return new System.Data.SqlClient.SqlConnection (cn + ";Connect Timeout=600");
    }

    /// <summary>
    /// If a document whose FullName equals query is already open, it is activated and returned
    /// without creating anything; otherwise a new script is created through the script factory.
    /// </summary>
    public Window OpenScriptDocument(string query, Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo ci)
    {
        Window doc = null;

        foreach (Document d in c.DTE.Documents)
        {
            if (d.FullName == query)
            {
                
                d.ActiveWindow.Activate();
                doc = d.ActiveWindow;
                return doc;
            }
        }

        Microsoft.SqlServer.Management.UI.VSIntegration.Editors.IScriptFactory f = VsServiceAccessor.ScriptFactory;
        if (f == null)
        {
            return null;
        }

        Microsoft.SqlServer.Management.UI.VSIntegration.Editors.OpenFileModeEnum origOp = f.OpenFileMode;

        // With no connection info the factory is switched to OpenOneAlways for this call only.
        if (ci == null)
        {
            f.OpenFileMode = Microsoft.SqlServer.Management.UI.VSIntegration.Editors.OpenFileModeEnum.OpenOneAlways;
        }

        try
        {
            f.CreateNewScript(query, ci, null);
        }
        catch
        {
            throw;
        }
        finally
        {
            // Restoring in finally puts the factory's original open mode back even when
            // CreateNewScript throws.
            f.OpenFileMode = origOp;
        }

        if (c.DTE.ActiveDocument == null)
        {
            return null;
        }

        // The new script is found by taking DTE's active document, which relies on creation having
        // made it active.
        doc = c.DTE.ActiveDocument.ActiveWindow;
        //if we weren't able to find it, i.e. we just created it, activate it.
        if (doc != null)
        {
            doc.Activate();
        }

        return doc;
    }

    /// <summary>
    /// Opens a blank SQL script bound to connInfo, which may be null for an unconnected script, and
    /// returns the active document's window afterwards.
    /// </summary>
    public Window NewScriptWindow(Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo connInfo)
    {
       
        Microsoft.SqlServer.Management.UI.VSIntegration.Editors.IScriptFactory f = VsServiceAccessor.ScriptFactory;
        if (f == null)
        {
            return null;
        }

        var newDocumentObject = f.CreateNewBlankScript(Microsoft.SqlServer.Management.UI.VSIntegration.Editors.ScriptType.Sql, connInfo, null);

        if (c.DTE.ActiveDocument == null)
        {
            return null;
        }

        Window doc = c.DTE.ActiveDocument.ActiveWindow;

        if (doc != null)
        {
            doc.Activate();
        }

        return doc;
    }

    /// <summary>
    /// Despite reading the active window, this always opens a new blank script, reusing the active
    /// window's connection when one exists.
    /// </summary>
    public Window GetActiveScriptWindow()
    {
        Microsoft.SqlServer.Management.UI.VSIntegration.Editors.IScriptFactory f = VsServiceAccessor.ScriptFactory;
        if (f == null)
        {
            return null;
        }

        if ((f.CurrentlyActiveWndConnectionInfo == null))
        {
            return NewScriptWindow(null);
        }

        return NewScriptWindow(f.CurrentlyActiveWndConnectionInfo.UIConnectionInfo);
    }

    public IVsWindowFrame CurrentWindowFrame
    {
        get
        {
            object val = null;
            if (VsServiceAccessor.VsMonitorSelection == null)
            {
                return null;
            }
            // SEID_DocumentFrame gives the frame of the active document, even when a tool window
            // currently has focus.
            VsServiceAccessor.VsMonitorSelection.GetCurrentElementValue((uint)VSConstants.VSSELELEMID.SEID_DocumentFrame, out val);
            return val as IVsWindowFrame;
        }
    }

    public IVsWindowFrame SelectedWindowFrame
    {
        get
        {
            object val = null;
            if (VsServiceAccessor.VsMonitorSelection == null)
            {
                return null;
            }
            // SEID_WindowFrame gives the frame of whichever window is active, which can be a tool
            // window rather than a document.
            VsServiceAccessor.VsMonitorSelection.GetCurrentElementValue((uint)VSConstants.VSSELELEMID.SEID_WindowFrame, out val);
            return val as IVsWindowFrame;
        }
    }

    /// <summary>
    /// Returns the active document's view only when it is a WinForms Control; other view types
    /// yield null.
    /// </summary>
    public Control WindowFrameControl
    {
        get
        {
            if (CurrentWindowFrame == null)
            {
                return null;
            }

            object val;

            CurrentWindowFrame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out val);
            return val as Control;
        }
    }

    public IVsTextView CurrentTextView
    {
        get
        {
            IVsTextView c = null;
            Control ctrl = WindowFrameControl;
            // Only code windows expose text views; the last active view is the pane that most
            // recently had focus when the editor is split.
            if (ctrl is IVsCodeWindow)
            {
                (ctrl as IVsCodeWindow).GetLastActiveView(out c);
            }
            return c;
        }
    }

    public StatusStrip StatusBar
    {
        get
        {
            // Searches only the direct children of the view control and returns the first
            // StatusStrip, or null if none is found.
            return WindowFrameControl?.Controls.OfType<StatusStrip>().FirstOrDefault();
        }
    }

    /// <summary>
    /// Scans every open document and returns the one whose code window's last active view is the
    /// same object as vsTextView; any exception is swallowed and gives null.
    /// </summary>
    public Document GetDocumentForView(IVsTextView vsTextView)
    {
        try
        {
            IVsWindowFrame windowFrame;
            object value = null;
            if (vsTextView != null)
            {
                foreach (Document d in c.DTE.Documents)
                {
                    windowFrame = GetDocumentFrame(d);

                    if (windowFrame != null)
                    {
                        windowFrame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out value);
                        if (value is IVsCodeWindow)
                        {
                            IVsTextView lastView = null;
                            (value as IVsCodeWindow).GetLastActiveView(out lastView);
                            if (vsTextView == lastView)
                            {
                                return d;  
                            }
                        }
                    }
                }
            }
        }
        catch
        {}

        return null;
    }

    public Control GetDocumentControl(Document Document)
    {
        // Only frames of the platform's concrete WindowFrame type pass this cast; any other frame
        // implementation makes the method return null.
        Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame wf =
            GetDocumentFrame(Document) as Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame;
        if (wf == null)
        {
            return null;
        }
        object val;
        wf.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out val);
        return val as Control;
    }

    public IVsTextView GetTextView(Document Document)
    {
        Control val = GetDocumentControl(Document);
        IVsTextView w = null;
        if (val is IVsCodeWindow)
        {
            (val as IVsCodeWindow).GetLastActiveView(out w);
        }
        return w;
    }

    /// <summary>
    /// Finds the open document whose frame's DocView is the same object as ctrl, by reference
    /// comparison; a null control, no match or an exception all give null.
    /// </summary>
    public Document GetDocumentForControl(Control ctrl)
    {
        if (ctrl == null)
        {
            return null;
        }
        try
        {
            Document doc2;
            foreach (Document doc in c.DTE.Documents)
            {
                IVsWindowFrame wf = GetDocumentFrame(doc);
                if (wf != null)
                {
                    object val;
                    wf.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out val);
                    if (ctrl == val)
                    {
                        doc2 = doc;
                        return doc2;
                    }
                }
            }
        }
        catch
        {}

        return null;
    }

    /// <summary>
    /// Uses the MEF component model to get the editor adapters service, which maps a legacy
    /// IVsTextView to its WPF text view.
    /// </summary>
    public Microsoft.VisualStudio.Text.Editor.IWpfTextView GetWpfTextView2(IVsTextView view)
    {
        var service = Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.ServiceProvider.GetService(typeof(Microsoft.VisualStudio.ComponentModelHost.SComponentModel))
            as Microsoft.VisualStudio.ComponentModelHost.IComponentModel;

        //Get access to the IVsEditorAdaptersFactoryService to be able to access the implementation of a text view
        var wpfFactoryService = service.GetService<Microsoft.VisualStudio.Editor.IVsEditorAdaptersFactoryService>();

        return wpfFactoryService.GetWpfTextView(view);
    }
}
