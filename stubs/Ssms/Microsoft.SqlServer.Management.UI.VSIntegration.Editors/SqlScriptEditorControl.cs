// Stand-in for SSMS's query window control Microsoft.SqlServer.Management.UI.VSIntegration.Editors.
// SqlScriptEditorControl: its connection and its private IntelliSense parser (events found by reflection).
using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class SqlScriptEditorControl : UserControl
    {
        private readonly Parser parser = new Parser();

        public UIConnectionInfo Connection { get; set; }

        public UIConnectionGroupInfo ConnectionInfoList { get; set; }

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
