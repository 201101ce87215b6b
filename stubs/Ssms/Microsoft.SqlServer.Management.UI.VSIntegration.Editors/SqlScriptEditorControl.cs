// Stand-in for Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl: what a query
// window's Window.Object is in SSMS: the editor tab (a control), its connection and its results pane with the
// results grids.
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using Microsoft.SqlServer.Management.UI.Grid;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class SqlScriptEditorControl : UserControl
    {
        public SqlScriptEditorControl()
        {
            ResultsControl = new Panel { Dock = DockStyle.Bottom };
            Controls.Add(ResultsControl);
        }

        /// <summary>The window's connection (null when it is not connected).</summary>
        public UIConnectionInfo Connection { get; set; }

        public Control ResultsControl { get; }

        public IList<GridControl> Grids { get; } = new List<GridControl>();

        /// <summary>The operators of the execution plan the window shows (empty when it shows none).</summary>
        public IList<NodeDisplay> PlanNodes { get; } = new List<NodeDisplay>();

        /// <summary>The execution plan tab.</summary>
        public Control PlanControl { get; } = new Panel { Name = "PlanControl" };

        /// <summary>Adds a results grid, as a query's result set does.</summary>
        public GridControl AddGrid(IGridStorage storage)
        {
            GridControl grid = new GridControl { GridStorage = storage };
            Grids.Add(grid);
            ResultsControl.Controls.Add(grid);
            return grid;
        }
    }
}
