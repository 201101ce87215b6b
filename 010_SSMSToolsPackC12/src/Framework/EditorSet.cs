using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The query windows as the packs name them: the active editor control, its frame and title, its connection,
/// its status strip, and the editor switches the packs turn on and off.
/// </summary>
public class EditorSet
{
    private readonly C12Host host;

    public EditorSet(C12Host host)
    {
        this.host = host;
    }

    /// <summary>
    /// The packs' filters of editor keys (the SQL editor calls them for each command key before it runs it; true
    /// means the key was handled).
    /// </summary>
    public System.Collections.Generic.List<System.Func<Microsoft.VisualStudio.VSConstants.VSStd2KCmdID, IVsTextView, System.IntPtr, bool>> KeyFilters { get; } =
        new System.Collections.Generic.List<System.Func<Microsoft.VisualStudio.VSConstants.VSStd2KCmdID, IVsTextView, System.IntPtr, bool>>();

    /// <summary>The packs' handlers of a text view becoming active (SSMS's text manager calls them).</summary>
    public System.Collections.Generic.List<System.Func<IVsTextView, bool>> ViewActivated { get; } = new System.Collections.Generic.List<System.Func<IVsTextView, bool>>();

    /// <summary>The packs' handlers of a text view being closed.</summary>
    public System.Collections.Generic.List<System.Func<IVsTextView, bool>> ViewClosed { get; } = new System.Collections.Generic.List<System.Func<IVsTextView, bool>>();

    /// <summary>Whether the packs' editor enhancements are on (EdPlus and the formatter switch them).</summary>
    public bool Enhanced { get; private set; }

    /// <summary>The editor control of a window (a query window's <c>Window.Object</c>), or null.</summary>
    public static SqlScriptEditorControl EditorOf(Window window)
    {
        return window == null ? null : window.Object as SqlScriptEditorControl;
    }

    public SqlScriptEditorControl ActiveEditor
    {
        get { return EditorOf(host.Dte.ActiveWindow); }
    }

    public Control ActiveEditorControl
    {
        get { return ActiveEditor; }
    }

    public Control TitleControl
    {
        get { return ActiveEditor == null ? null : ActiveEditor.TitleControl; }
    }

    public object CurrentFrame
    {
        get { return ActiveEditor == null ? null : ActiveEditor.Frame; }
    }

    public UIConnectionInfo ConnectionInfo
    {
        get { return ActiveEditor == null ? null : ActiveEditor.Connection; }
    }

    /// <summary>The active window's connection (the packs read <c>CurrentlyActiveWndConnectionInfo.UIConnectionInfo</c>).</summary>
    public EditorSet CurrentlyActiveWndConnectionInfo
    {
        get { return ActiveEditor == null ? null : this; }
    }

    public UIConnectionInfo UIConnectionInfo
    {
        get { return ConnectionInfo; }
    }

    public UIConnectionInfo CurrentConnectionInfo
    {
        get { return ConnectionInfo; }
    }

    public ConnectionGroupInfo CurrentConnectionGroupInfo
    {
        get { return null; }
    }

    public Control ConnectedControl
    {
        get { return ActiveEditor; }
    }

    public StatusStrip StatusStrip
    {
        get { return ActiveEditor == null ? null : ActiveEditor.StatusStrip; }
    }

    public IVsWindowFrame GetWindowFrame(Window window)
    {
        SqlScriptEditorControl editor = EditorOf(window);
        return editor == null ? null : editor.Frame;
    }

    public UIConnectionInfo GetConnectionInfo(IVsWindowFrame frame)
    {
        WindowFrame windowFrame = frame as WindowFrame;
        SqlScriptEditorControl editor = windowFrame == null ? null : windowFrame.Editor as SqlScriptEditorControl;
        return editor == null ? null : editor.Connection;
    }

    /// <summary>The document whose query window holds the control.</summary>
    public Document FindDocumentContainingControl(Control control)
    {
        foreach (Window window in host.Dte.Windows)
        {
            SqlScriptEditorControl editor = EditorOf(window);
            if (editor != null && (editor == control || editor.Contains(control)))
            {
                return window.Document;
            }
        }
        return null;
    }

    public bool IsQueryWindow(IVsTextView view)
    {
        SqlScriptEditorControl editor = ActiveEditor;
        return editor != null && editor.TextView == view && editor.Connection != null;
    }

    public bool IsSqlScriptWindow(IVsTextView view)
    {
        SqlScriptEditorControl editor = ActiveEditor;
        return editor != null && editor.TextView == view;
    }

    /// <summary>A text view is about to be shown: the packs let it through.</summary>
    public bool OnBeforeActivate(IVsTextView view)
    {
        return true;
    }

    /// <summary>A text view was shown: true when it is a query window's.</summary>
    public bool OnAfterActivate(IVsTextView view)
    {
        return IsSqlScriptWindow(view);
    }

    public void Apply(bool enhanced, bool refresh)
    {
        Enhanced = enhanced;
    }

    public void Refresh(bool enhanced, bool plain)
    {
        Enhanced = enhanced;
    }
}
