/*
 * Finds SQL editor windows in the Management Studio shell, opens or activates scripts through the
 * script factory, and reads the connection info that an editor's view control exposes. Window and
 * document event subscriptions go through the DTE event objects into the two registries this
 * instance owns. The constructor uses that path to update the command bar buttons whenever a
 * window is created. Editor lookups go from a window or the current selection to an
 * IVsWindowFrame, then to the frame's DocView control, then by reflection to its ConnectionInfo or
 * GroupInfo property. Null is returned wherever a step yields nothing.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using EnvDTE;

/// <summary>
/// A collection of utilities for working with and creating windows
/// </summary>
public class ScriptWindowManager
{
    /// <summary>
    /// Static, and overwritten by each construction with the DTE main window, so CurrentWindow
    /// returns the main window rather than the active document window.
    /// </summary>
    private static Window mainWindow;
    private DocumentEventRegistry _documentHooker;
    private WindowEventRegistry _windowHooker;
    private ToolsAddIn _mainForm;

    // Constructor
    public ScriptWindowManager(ToolsAddIn mainForm)
    {
        _mainForm = mainForm;
        mainWindow = _mainForm.Dte.MainWindow;
        _windowHooker = new WindowEventRegistry();
        _documentHooker = new DocumentEventRegistry();
        // The window registry must already exist at this point, because subscribing adds to it.
        // UpdateButtons is passed as the window-created handler, while activation and closing get
        // no handler.
        SubscribeWindowEvents(null, null, UpdateButtons);
    }

    /// <summary>
    /// Walks the command bar controls by 1-based COM index, from 1 to Count inclusive. The control
    /// captioned "#FontExtendButton" is always enabled. Every other control is enabled only when
    /// the new window holds a document, so a window without one disables them.
    /// </summary>
    private void UpdateButtons(Window newActiveWindow, Window oldActiveWindow)
    {
        bool fontExtenderEnabled = newActiveWindow.Document != null;
        for (int i = 1; i <= _mainForm.CommandHandler.h.Controls.Count; i++)
        {
            CommandBarControl button = _mainForm.CommandHandler.h.Controls[i];
            if (button.Caption == "#FontExtendButton")
                button.Enabled = true;
            else
                button.Enabled = fontExtenderEnabled;
        }
    }

    public void SubscribeWindowEvents(WindowEventRegistry.WindowQueryHandler windowActivatedHandler, WindowEventRegistry.WindowQueryHandler windowClosingHandler, WindowEventRegistry.WindowChangedHandler windowCreatedEventHandler)
    {
        // Passing a null window asks DTE for the events of all windows rather than of one window.
        var tempEvents = (WindowEvents)_mainForm.Dte.Events.get_WindowEvents((Window) null);
        _windowHooker.AddWindowSubscription(tempEvents, windowActivatedHandler, windowClosingHandler, windowCreatedEventHandler);
    }

    public void SubscribeDocumentEvents(DocumentEventRegistry.DocumentBeforeSaveHandler documentClosingHandler, DocumentEventRegistry.DocumentQueryHandler documentOpenedHandler, DocumentEventRegistry.DocumentQueryHandler documentSavingHandler, DocumentEventRegistry.DocumentQueryHandler documentSavedEventHandler)
    {
        var tempEvents = (DocumentEvents)_mainForm.Dte.Events.get_DocumentEvents((Document)null);
        _documentHooker.AddDocumentSubscription(tempEvents, documentClosingHandler, documentOpenedHandler, documentSavingHandler, documentSavedEventHandler);
    }

    public static Window CurrentWindow => mainWindow;

    public IVsWindowFrame GetDocumentFrame(Window theWindow)
    {
        IVsWindowFrame ivsWindowFrame = null;
        try
        {
            // The full path is the document's folder joined with its file name. Any exception
            // here, including one from a window whose Document is null, is logged and leaves the
            // frame null.
            var fileName = Path.Combine(theWindow.Document.Path, theWindow.Document.Name);
            Microsoft.VisualStudio.Shell.VsShellUtilities.IsDocumentOpen((System.IServiceProvider)ServiceCache.ServiceProvider, fileName, VSConstants.LOGVIEWID_Primary, out _, out _, out ivsWindowFrame);
        }
        catch (Exception ex)
        {
            TraceLogger.LogException("GetWindowFrame", ex.Message, ex);
        }
        return ivsWindowFrame;
    }

    public UIConnectionInfo GetWindowConnectionInfo(Window theWindow)
    {
        IVsWindowFrame boundFrame = GetDocumentFrame(theWindow);
        if (boundFrame == null)
        {
            return null;
        }
        // DocView is the view object hosted in the frame. Only a WinForms Control is probed for a
        // public ConnectionInfo property by reflection. A missing property, or a value of another
        // type, gives null.
        boundFrame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out object result);
        if (!(result is Control theControl))
        {
            return null;
        }
        PropertyInfo connectionProperty = theControl.GetType().GetProperty("ConnectionInfo");
        return connectionProperty?.GetValue(theControl, null) as UIConnectionInfo;
    }

    public UIConnectionInfo CurrentConnectionInfo
    {
        get
        {
            // Follows the same steps as GetWindowConnectionInfo, but starts from the active
            // document frame in the current selection instead of a given window.
            Control theControl = WindowFrameControl;
            if (theControl == null)
            {
                return null;
            }
            PropertyInfo connectionProperty = theControl.GetType().GetProperty("ConnectionInfo");
            return connectionProperty?.GetValue(theControl, null) as UIConnectionInfo;
        }
    }

    public UIConnectionGroupInfo CurrentConnectionGroupInfo
    {
        get
        {
            Control theControl = WindowFrameControl;
            if (theControl == null)
            {
                return null;
            }
            // Reads the GroupInfo property in place of ConnectionInfo; a view without it gives
            // null.
            PropertyInfo connectionProperty = theControl.GetType().GetProperty("GroupInfo");
            return connectionProperty?.GetValue(theControl, null) as UIConnectionGroupInfo;
        }
    }

    public Window OpenOrActivateDocument(string key, UIConnectionInfo ci)
    {
        foreach (Document myDoc in _mainForm.Dte.Documents)
        {
            // An exact, case-sensitive match on FullName reuses the open window instead of
            // creating a second one.
            if (myDoc.FullName == key)
            {
                myDoc.ActiveWindow.Activate();
                return myDoc.ActiveWindow;
            }
        }
        IScriptFactory scriptFactory = ShellHelper.ScriptFactory;
        if (scriptFactory == null)
        {
            return null;
        }
        OpenFileModeEnum previousMode = scriptFactory.OpenFileMode;
        // The open mode is changed only when no connection is given. The finally block restores it
        // even when CreateNewScript throws, and the catch rethrows the original exception
        // unchanged.
        if (ci == null)
            scriptFactory.OpenFileMode = (OpenFileModeEnum)1;

        try
        {
            scriptFactory.CreateNewScript(key, ci, null);
        }
        catch
        {
            throw;
        }
        finally
        {
            scriptFactory.OpenFileMode = previousMode;
        }

        // The new script is taken to be whatever document is active once creation returns.
        if (_mainForm.Dte.ActiveDocument == null)
        {
            return null;
        }
        Window theWindow = _mainForm.Dte.ActiveDocument.ActiveWindow;
        theWindow?.Activate();
        return theWindow;
    }

    public Window OpenNewScript(UIConnectionInfo ci)
    {
        IScriptFactory scriptFactory = ShellHelper.ScriptFactory;
        if (scriptFactory == null) return null;
        scriptFactory.CreateNewBlankScript(ScriptType.Sql, ci, null);
        if (_mainForm.Dte.ActiveDocument == null) return null;
        Window theWindow = _mainForm.Dte.ActiveDocument.ActiveWindow;
        if (theWindow != null) theWindow.Activate();
        return theWindow;
    }

    /// <summary>
    /// Always opens a new blank script rather than returning an existing window. It reuses the
    /// connection of the currently active window when there is one, and passes none otherwise.
    /// </summary>
    public Window GetActiveScriptWindow()
    {
        IScriptFactory scriptFactory = ShellHelper.ScriptFactory;
        if (scriptFactory == null) return null;
        return scriptFactory.CurrentlyActiveWndConnectionInfo == null ? 
            OpenNewScript(null) : 
            OpenNewScript(scriptFactory.CurrentlyActiveWndConnectionInfo.UIConnectionInfo);
    }

    public IVsWindowFrame ActiveElementFrame
    {
        get
        {
            object result = null;
            // SEID_DocumentFrame yields the active document frame even while a tool window has
            // focus. The result is null when the selection monitor service is unavailable.
            ShellHelper.VsMonitorSelection?.GetCurrentElementValue((uint)VSConstants.VSSELELEMID.SEID_DocumentFrame, 
                out result);
            return result as IVsWindowFrame;
        }
    }

    public IVsWindowFrame SelectedElementFrame
    {
        get
        {
            object result = null;
            // SEID_WindowFrame yields the frame of whichever window is selected, tool windows
            // included.
            ShellHelper.VsMonitorSelection?.GetCurrentElementValue((uint)VSConstants.VSSELELEMID.SEID_WindowFrame, 
                out result);
            return result as IVsWindowFrame;
        }
    }

    public Control WindowFrameControl 
    {
        get
        {
            // Each read of ActiveElementFrame queries the selection monitor again, so the check
            // and the property read make two separate queries.
            if (ActiveElementFrame == null)
            {
                return null;
            }
            ActiveElementFrame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out object ctl);
            return ctl as Control;
        }
    }

    public IVsTextView CurrentTextView
    {
        get
        {
            Control theControl = WindowFrameControl;
            IVsTextView theView = null;
            // A text view is obtained only when the view control implements IVsCodeWindow; any
            // other view gives null.
            if (theControl is IVsCodeWindow)
            {
                (theControl as IVsCodeWindow).GetLastActiveView(out theView);
            }
            return theView;
        }
    }

    /// <summary>
    /// Expects a non-null WindowFrameControl and takes its child control at index 1, giving null
    /// when that child is not a StatusBar.
    /// </summary>
    public System.Windows.Forms.StatusBar ComHelper => 
        WindowFrameControl.Controls[1] as System.Windows.Forms.StatusBar;
}
