/*
 * Tracks editor windows and documents in the Visual Studio shell that hosts the add-in. It gets
 * each window's frame, hosted control, text view and SQL connection. The constructor hooks window
 * activation, so command bar controls other than "File" are enabled only while the focused window
 * has a document. That document's text view is then handed on to the add-in. Lookups go from a DTE
 * Window or Document to its IVsWindowFrame through GetDocumentFrame, then to the frame's hosted
 * Control. Private fields of the script editor controls are read by reflection, and each lookup
 * returns null when a step finds nothing.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Each instance wraps one VsAddIn and reaches DTE, its events and the command bar through it.
/// </summary>
public class ScriptWindowManager
{
    /// <summary>
    /// Static, so every instance shares it; each constructor run overwrites it with that add-in's
    /// main window.
    /// </summary>
    private static Window mainWindow;

    private DocumentEventBinder documentEventBinder;

    private WindowEventBinder windowEventBinder;

    private VsAddIn addIn;

    public ScriptWindowManager(VsAddIn addIn)
    {
        this.addIn = addIn;
        documentEventBinder = new DocumentEventBinder();
        windowEventBinder = new WindowEventBinder();
        mainWindow = this.addIn.Dte2.MainWindow;
        // Only the activation callback is passed; both activation handlers are left null.
        SubscribeWindowEvents(null, null, new WindowEventBinder.WindowEventCallback(OnWindowActivated));
    }

    private void OnWindowActivated(Window gotFocus, Window lostFocus)
    {
        bool hasDocument = gotFocus.Document != null;
        // Command bar Controls is a one-based COM collection, so the loop runs from 1 to Count
        // inclusive.
        for (int index = 1; index <= addIn.CommandHost.i.Controls.Count; index++)
        {
            CommandBarControl control = addIn.CommandHost.i.Controls[index];
            if (control.Caption == "File")
            {
                control.Enabled = true;
            }
            else
            {
                control.Enabled = hasDocument;
            }
        }

        if (hasDocument)
        {
            IVsTextView textView = GetDocumentTextView(gotFocus.Document);
            addIn.DocumentEvents.a(textView);
        }
    }

    public void SubscribeWindowEvents(WindowEventBinder.WindowActivationHandler firstHandler, WindowEventBinder.WindowActivationHandler secondHandler, WindowEventBinder.WindowEventCallback callback)
    {
        WindowEvents windowEvents = addIn.Dte2.Events.get_WindowEvents(null);
        windowEventBinder.a(windowEvents, firstHandler, secondHandler, callback);
    }

    public void SubscribeDocumentEvents(DocumentEventBinder.DocumentEventCallback callback, DocumentEventBinder.DocumentActionHandler firstHandler, DocumentEventBinder.DocumentActionHandler secondHandler, DocumentEventBinder.DocumentActionHandler thirdHandler)
    {
        DocumentEvents documentEvents = addIn.Dte2.Events.get_DocumentEvents(null);
        documentEventBinder.a(documentEvents, callback, firstHandler, secondHandler, thirdHandler);
    }

    public static Window MainWindow => mainWindow;

    public IVsWindowFrame GetWindowFrame(Window window)
    {
        return GetDocumentFrame(window.Document);
    }

    public IVsWindowFrame GetDocumentFrame(Document document)
    {
        IVsWindowFrame frame = null;
        try
        {
            if (document == null)
            {
                return null;
            }

            // The full path is rebuilt from folder and file name, because the shell finds open
            // documents by moniker.
            var filePath = System.IO.Path.Combine(document.Path, document.Name);

            IVsUIHierarchy hierarchy;
            uint itemId;
            // Asks the shell whether the file is open in its primary logical view; if so the out
            // parameter receives its window frame.
            VsShellUtilities.IsDocumentOpen(
                (System.IServiceProvider)ServiceCache.ServiceProvider,
                filePath,
                VSConstants.LOGVIEWID_Primary,
                out hierarchy,
                out itemId,
                out frame);
        }
        catch (Exception ex)
        {
            // Failures are logged, not thrown; frame keeps whatever value it had, which is null if
            // the lookup never set it.
            Logger.LogError("Error getting the Window Frame object", ex.Message, ex);
        }
        return frame;
    }

    public bool GetWindowFlag(Window window)
    {
        object pvar = null;
        // With no frame pvar stays null, and Convert.ToBoolean(null) yields false, so a missing
        // frame reads as an unset flag.
        GetWindowFrame(window)?.GetProperty(-4004, out pvar);
        return Convert.ToBoolean(pvar);
    }

    public int SetWindowFlag(Window window)
    {
        // Returns the HRESULT from SetProperty, where 0 means success.
        return GetWindowFrame(window).SetProperty(-4004, true);
    }

    public UIConnectionInfo GetConnectionFromFrame(IVsWindowFrame frame)
    {
        if (frame == null)
        {
            return null;
        }

        frame.GetProperty(-3999, out var pvar);
        if (!(pvar is Control control))
        {
            return null;
        }

        // GetProperty(string) finds public properties only; any control type lacking a public
        // UIConnectionInfo property yields null.
        PropertyInfo property = control.GetType().GetProperty("UIConnectionInfo");
        if (property == null)
        {
            return null;
        }

        return property.GetValue(control, null) as UIConnectionInfo;
    }

    public UIConnectionInfo GetConnectionFromWindow(Window window)
    {
        return GetConnectionFromFrame(GetWindowFrame(window));
    }

    public UIConnectionInfo ActiveConnection
    {
        get
        {
            Control view = WindowFrameView;
            if (view == null)
            {
                return null;
            }

            // Other view types are probed by reflection for the same Connection and
            // ConnectionInfoList members that SqlScriptEditorControl exposes directly.
            if (!(view is SqlScriptEditorControl sqlScriptEditorControl))
            {
                PropertyInfo property = view.GetType().GetProperty("Connection");
                if (property == null)
                {
                    return null;
                }

                PropertyInfo property2 = view.GetType().GetProperty("ConnectionInfoList");
                if (property2 != null)
                {
                    System.Collections.Generic.List<UIConnectionInfo> list = property2.GetValue(view, null) as System.Collections.Generic.List<UIConnectionInfo>;
                    // A window linked to several connections has no single active one: a list of 2
                    // returns null, while an empty, single or missing list falls through to
                    // Connection.
                    if (list != null && list.Count > 1)
                    {
                        return null;
                    }
                }

                return property.GetValue(view, null) as UIConnectionInfo;
            }

            if (((ScriptAndResultsEditorControl)sqlScriptEditorControl).ConnectionInfoList != null && ((ScriptAndResultsEditorControl)sqlScriptEditorControl).ConnectionInfoList.Count > 1)
            {
                return null;
            }

            return ((ScriptAndResultsEditorControl)sqlScriptEditorControl).Connection;
        }
    }

    public UIConnectionGroupInfo ActiveConnectionGroup => (WindowFrameView as SqlScriptEditorControl)?.ConnectionInfoList;

    public IDbConnection CreateConnectionFromWindow(Window window)
    {
        Control control = GetDocumentControl(window.Document);
        if (control == null)
        {
            return null;
        }

        // Reads the control's private _factory field and then that object's private
        // _sqlConnectionString field, so this works only for controls built with those field
        // names.
        FieldInfo fieldInfo = control.GetType().GetField("_factory", BindingFlags.Instance | BindingFlags.NonPublic);
        if (fieldInfo == null)
        {
            return null;
        }

        ICloneable cloneable = fieldInfo.GetValue(control) as ICloneable;
        if (cloneable == null)
        {
            return null;
        }

        // Packet Size is appended after the copied string: "Data Source=srv;Integrated
        // Security=true" becomes "Data Source=srv;Integrated Security=true;Packet Size=4096;". The
        // connection is returned unopened.
        return new SqlConnection(cloneable.GetType().GetField("_sqlConnectionString", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cloneable).ToString() + ";Packet Size=4096;");
    }

    public Window OpenScriptDocument(string fileName, UIConnectionInfo connection)
    {
        foreach (Document document in addIn.Dte2.Documents)
        {
            // Compared with ==, an exact case-sensitive match on the full path; a document already
            // open is activated instead of being loaded again.
            if (document.FullName == fileName)
            {
                document.ActiveWindow.Activate();
                return document.ActiveWindow;
            }
        }

        IScriptFactory scriptFactory = ShellServices.ScriptFactory;
        if (scriptFactory == null)
        {
            return null;
        }

        // The factory's open mode is shared state, so the old value is saved here and restored in
        // finally, even if CreateNewScript throws.
        OpenFileModeEnum openFileMode = scriptFactory.OpenFileMode;
        if (connection == null)
        {
            scriptFactory.OpenFileMode = OpenFileModeEnum.PromptIfDifferent;
        }

        try
        {
            scriptFactory.CreateNewScript(fileName, connection, null);
        }
        finally
        {
            scriptFactory.OpenFileMode = openFileMode;
        }

        // The new script window is taken to be whatever document DTE reports as active after the
        // factory call.
        if (addIn.Dte2.ActiveDocument == null)
        {
            return null;
        }

        Window activeWindow = addIn.Dte2.ActiveDocument.ActiveWindow;
        activeWindow?.Activate();
        return activeWindow;
    }

    public Window CreateBlankScript(UIConnectionInfo connection)
    {
        IScriptFactory scriptFactory = ShellServices.ScriptFactory;
        if (scriptFactory == null)
        {
            return null;
        }

        scriptFactory.CreateNewBlankScript(ScriptType.Sql, connection, null);
        if (addIn.Dte2.ActiveDocument == null)
        {
            return null;
        }

        Window activeWindow = addIn.Dte2.ActiveDocument.ActiveWindow;
        activeWindow?.Activate();
        return activeWindow;
    }

    public Window OpenWithCurrentConnection()
    {
        IScriptFactory scriptFactory = ShellServices.ScriptFactory;
        if (scriptFactory == null)
        {
            return null;
        }

        // With no connection on the active window, the blank script is created unconnected.
        if (scriptFactory.CurrentlyActiveWndConnectionInfo == null)
        {
            return CreateBlankScript(null);
        }

        return CreateBlankScript(scriptFactory.CurrentlyActiveWndConnectionInfo.UIConnectionInfo);
    }

    public IVsWindowFrame CurrentFrame
    {
        get
        {
            if (ShellServices.MonitorSelection == null)
            {
                return null;
            }

            // Each frame property asks the selection monitor for a different element id; any value
            // that is not a window frame yields null.
            ShellServices.MonitorSelection.GetCurrentElementValue(5, out var result);
            return result as IVsWindowFrame;
        }
    }

    public IVsWindowFrame SelectedFrame
    {
        get
        {
            if (ShellServices.MonitorSelection == null)
            {
                return null;
            }

            ShellServices.MonitorSelection.GetCurrentElementValue(1, out var result);
            return result as IVsWindowFrame;
        }
    }

    public Control WindowFrameView
    {
        get
        {
            IVsWindowFrame frame = CurrentFrame;
            if (frame == null)
            {
                return null;
            }

            // The frame property read here is the one every lookup in this class treats as the
            // frame's hosted Control.
            frame.GetProperty(-3999, out var pvar);
            return pvar as Control;
        }
    }

    public IVsTextView ActiveTextView
    {
        get
        {
            Control view = WindowFrameView;
            IVsTextView textView = null;
            // Only code-window views have a text view; grid or designer views give null.
            if (view is IVsCodeWindow codeWindow)
            {
                codeWindow.GetLastActiveView(out textView);
            }

            return textView;
        }
    }

    /// <summary>
    /// Controls lists direct children only, so a StatusStrip nested deeper in the view is not
    /// found.
    /// </summary>
    public StatusStrip StatusBar => WindowFrameView?.Controls.OfType<StatusStrip>().FirstOrDefault();

    public Document FindDocumentByTextView(IVsTextView textView)
    {
        if (textView != null)
        {
            try
            {
                // A linear scan over every open document, comparing by reference the text view
                // each code window last activated. Each GetProperty and GetLastActiveView call
                // must return 0, the success HRESULT.
                foreach (Document document in addIn.Dte2.Documents)
                {
                    IVsWindowFrame vsWindowFrame = GetDocumentFrame(document);
                    if (vsWindowFrame != null && vsWindowFrame.GetProperty(-3999, out var pvar) == 0 && pvar is IVsCodeWindow vsCodeWindow && vsCodeWindow.GetLastActiveView(out var ppView) == 0 && textView == ppView)
                    {
                        return document;
                    }
                }
            }
            catch { }
        }
        return null;
    }

    public Control GetDocumentControl(Document document)
    {
        // Requires the frame's concrete type to be WindowFrame; a frame that only implements
        // IVsWindowFrame gives null.
        return GetDocumentFrame(document) is WindowFrame windowFrame && windowFrame.GetProperty(-3999, out var pvar) == 0 ? pvar as Control : null;
    }

    public IVsTextView GetDocumentTextView(Document document)
    {
        Control control = GetDocumentControl(document);
        if (control == null)
        {
            return null;
        }

        // Returns the last active view of a code window, or null when the control is not a code
        // window or the call fails.
        return control is IVsCodeWindow ? ((IVsCodeWindow)control).GetLastActiveView(out var ppView) == 0 ? ppView : null : (IVsTextView)null;
    }

    public Document FindDocumentByControl(Control control)
    {
        if (control == null)
        {
            return null;
        }

        try
        {
            foreach (Document document in addIn.Dte2.Documents)
            {
                IVsWindowFrame vsWindowFrame = GetDocumentFrame(document);
                // Matches by reference against the hosted control of each open document's frame.
                if (vsWindowFrame != null && vsWindowFrame.GetProperty(-3999, out var pvar) == 0 && pvar == control)
                {
                    return document;
                }
            }
        }
        catch { }

        return null;
    }

    public IWpfTextView Bootstrap(IVsTextView textView)
    {
        // Goes through the component model service to the editor adapters factory, which maps the
        // legacy IVsTextView to its WPF text view.
        return ((IComponentModel)(object)(ServiceCache.ServiceProvider.GetService(typeof(SComponentModel)))).GetService<IVsEditorAdaptersFactoryService>().GetWpfTextView(textView);
    }
}
