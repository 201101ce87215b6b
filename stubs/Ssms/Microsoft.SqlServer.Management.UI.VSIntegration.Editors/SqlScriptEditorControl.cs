// Stand-in for SSMS's query window control Microsoft.SqlServer.Management.UI.VSIntegration.Editors.
// SqlScriptEditorControl: its connection, its private IntelliSense parser (events found by reflection), its
// results grids and its status strip.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class SqlScriptEditorControl : UserControl
    {
        private readonly Parser parser = new Parser();

        public UIConnectionInfo Connection { get; set; }

        public UIConnectionGroupInfo ConnectionInfoList { get; set; }

        public List<GridControl> Grids { get; } = new List<GridControl>();

        /// <summary>The query window's status strip: the execution status, then the connection.</summary>
        public StatusStrip StatusStrip { get; } = new StatusStrip { Items = { new ToolStripStatusLabel("Ready") { Name = "status" }, new ToolStripStatusLabel { Name = "connection" } } };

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
