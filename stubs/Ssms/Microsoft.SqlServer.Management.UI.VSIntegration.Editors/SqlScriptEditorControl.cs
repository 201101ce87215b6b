// Stands in for SSMS's query-window editor control (SQLEditors.dll, the object of a query window's Window.Object):
// its connection, text view, frame and title, status strip, and the grids and execution plan of its results pane.
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class SqlScriptEditorControl : UserControl
    {
        public SqlScriptEditorControl()
        {
            Grids = new List<GridControl>();
            StatusStrip = new StatusStrip();
            TitleControl = new Label();
            Frame = new WindowFrame { Editor = this };
            PlanNodes = new List<NodeDisplay>();
            PlanPanel = new Panel();
            Controls.Add(StatusStrip);
        }

        public UIConnectionInfo ConnectionInfo { get; set; }

        public IVsTextView TextView { get; set; }

        public WindowFrame Frame { get; private set; }

        public Control TitleControl { get; private set; }

        public StatusStrip StatusStrip { get; private set; }

        public List<GridControl> Grids { get; private set; }

        /// <summary>The operators of the execution plan the results pane shows (empty when it shows none).</summary>
        public List<NodeDisplay> PlanNodes { get; private set; }

        /// <summary>The execution plan's pane, where controls about the plan go.</summary>
        public Panel PlanPanel { get; private set; }

        /// <summary>Adds a results grid to the results pane.</summary>
        public GridControl AddGrid(StorageViewBase storage)
        {
            GridControl grid = new GridControl { GridStorage = storage };
            Grids.Add(grid);
            Controls.Add(grid);
            return grid;
        }
    }
}
