// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl
// (SQLEditors.dll): what a query window's Window.Object is: its connection, its results grids and its status strip.
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.Grid;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class SqlScriptEditorControl : UserControl
    {
        public UIConnectionInfo ConnectionInfo { get; set; }

        public List<GridControl> Grids { get; } = new List<GridControl>();

        public StatusStrip StatusStrip { get; } = new StatusStrip();
    }
}
