using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// What SSMS keeps behind a query window (its editor control, the window object SSMS hands out): the connection and the
/// grids of the results pane. A window's <c>Object</c> holds it.
/// </summary>
public sealed class QueryWindow : UserControl
{
    public UIConnectionInfo ConnectionInfo { get; set; }

    public List<GridControl> Grids { get; } = new List<GridControl>();

    /// <summary>The query window behind the active window, if the active window is one.</summary>
    internal static QueryWindow Active => Of(C13Host.Current?.DTE2.ActiveWindow);

    internal static QueryWindow Of(Window window)
    {
        try
        {
            return window?.Object as QueryWindow;
        }
        catch (System.NotImplementedException)
        {
            return null;
        }
    }
}
