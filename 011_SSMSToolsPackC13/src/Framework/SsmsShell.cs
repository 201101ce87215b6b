using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>Static access to SSMS for the grid data operations (callers named it Ssms, which is the stand-ins' namespace): the active editor control, its document and results grids.</summary>
internal static class SsmsShell
{
    public static DTE2 Dte => C13Host.Current.DTE2;

    public static VsUtilities VsUtils { get; } = new VsUtilities();

    public static ResultsPaneAccess ResultsPanes { get; } = new ResultsPaneAccess();

    internal sealed class VsUtilities
    {
        public Control ActiveControl => QueryWindow.Active;

        /// <summary>The document whose query window is (or contains) the control.</summary>
        public Document GetDocumentInControl(Control control)
        {
            foreach (Window window in Dte.Windows)
            {
                Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl query = QueryWindow.Of(window);
                if (query != null && (query == control || query.Contains(control)))
                {
                    return window.Document;
                }
            }
            return null;
        }
    }

    internal sealed class ResultsPaneAccess
    {
        public ResultsPaneAccess CurrentResultsPane => this;

        public ResultsPaneAccess SummaryTabGridData => this;

        public IList<GridControl> GridControl { get; private set; } = new List<GridControl>();

        public void Refresh()
        {
            GridControl = QueryWindow.Active?.Grids ?? new List<GridControl>();
        }
    }
}
