using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The SSMS editor behind a query window (SqlScriptEditorControl, the window's object): its connection and the grids of
/// its results pane.
/// </summary>
internal static class QueryWindow
{
    /// <summary>The editor of the active window, if the active window is a query window.</summary>
    internal static SqlScriptEditorControl Active => Of(C13Host.Current?.DTE2.ActiveWindow);

    internal static SqlScriptEditorControl Of(Window window)
    {
        try
        {
            return window?.Object as SqlScriptEditorControl;
        }
        catch (System.NotImplementedException)
        {
            return null;
        }
    }
}
