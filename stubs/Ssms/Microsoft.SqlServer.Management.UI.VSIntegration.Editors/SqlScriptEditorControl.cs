// Stand-in for SSMS's query window control Microsoft.SqlServer.Management.UI.VSIntegration.Editors.
// SqlScriptEditorControl: its connection, its private IntelliSense parser (events found by reflection), its results
// pane with the results grids, and the execution plan it shows.
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using Microsoft.SqlServer.Management.UI.Grid;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class SqlScriptEditorControl : UserControl
    {
        private readonly Parser parser = new Parser();

        public UIConnectionInfo Connection { get; set; }

        public UIConnectionGroupInfo ConnectionInfoList { get; set; }

        /// <summary>The results pane: it holds the results grids.</summary>
        public Control ResultsControl { get; } = new Panel { Name = "ResultsControl", Dock = DockStyle.Bottom };

        public IList<GridControl> Grids { get; } = new List<GridControl>();

        /// <summary>The operators of the execution plan the window shows (empty when it shows none).</summary>
        public IList<NodeDisplay> PlanNodes { get; } = new List<NodeDisplay>();

        /// <summary>The execution plan tab.</summary>
        public Control PlanControl { get; } = new Panel { Name = "PlanControl" };

        /// <summary>Adds a results grid, as a query's result set does.</summary>
        public GridControl AddGrid(GridControl grid)
        {
            Grids.Add(grid);
            ResultsControl.Controls.Add(grid);
            return grid;
        }

        private object IntellisenseParser()
        {
            return parser;
        }

        private sealed class Parser
        {
            private event EventHandler parserInvalidated;

            private event EventHandler ConnectionChanged;
        }
    }
}
