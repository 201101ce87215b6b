// Stand-in for SSMS's query window control Microsoft.SqlServer.Management.UI.VSIntegration.Editors.
// SqlScriptEditorControl: the document view of a query window (a code window with its text view), its connection,
// its private IntelliSense parser (events found by reflection), its results pane with the results grids, the
// execution plan it shows, and its status strip.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.QueryExecution;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.TextManager.Interop;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.Platform.WindowManagement;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class SqlScriptEditorControl : UserControl, IVsCodeWindow
    {
        private readonly Parser parser = new Parser();

        private readonly IVsTextView textView;

        public SqlScriptEditorControl(IVsTextView textView)
        {
            this.textView = textView;
            Controls.Add(ResultsControl);
        }

        /// <summary>The window's text view.</summary>
        public IVsTextView TextView => textView;

        /// <summary>The window's frame (its tab; the host's query window sets it, the frame's document view is this control).</summary>
        public WindowFrame Frame { get; set; }

        /// <summary>The status strip at the window's bottom.</summary>
        public StatusStrip StatusStrip { get; } = new StatusStrip { Name = "StatusStrip", Items = { new ToolStripStatusLabel("Ready") { Name = "Status" }, new ToolStripStatusLabel { Name = "Server" } } };

        /// <summary>The control that shows the window's title.</summary>
        public Control TitleControl { get; } = new Label { Name = "TitleControl" };

        private UIConnectionInfo connection;

        /// <summary>Where the connection comes from until one is set (the host's window settings).</summary>
        public Func<UIConnectionInfo> ConnectionSource { get; set; }

        public UIConnectionInfo Connection
        {
            get { return connection ?? ConnectionSource?.Invoke(); }
            set
            {
                connection = value;
                connectionInfo = value == null ? null : new ConnectionInfoCopy(value);
            }
        }

        /// <summary>SSMS's private copy of the connection the window was connected with (read by reflection).</summary>
        private ConnectionInfoCopy connectionInfo;

        public UIConnectionGroupInfo ConnectionInfoList { get; set; }

        /// <summary>The connection changes, as when the user connects the window: the parser tells its listeners.</summary>
        public void ChangeConnection(UIConnectionInfo connection)
        {
            Connection = connection;
            parser.RaiseConnectionChanged(textView);
        }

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

        int IVsCodeWindow.GetLastActiveView(out IVsTextView ppView)
        {
            ppView = textView;
            return 0;
        }

        int IVsCodeWindow.GetPrimaryView(out IVsTextView ppView)
        {
            ppView = textView;
            return 0;
        }

        int IVsCodeWindow.GetSecondaryView(out IVsTextView ppView)
        {
            ppView = null;
            return 0;
        }

        int IVsCodeWindow.SetBuffer(IVsTextLines pBuffer) => 0;

        int IVsCodeWindow.GetBuffer(out IVsTextLines ppBuffer)
        {
            ppBuffer = null;
            return 0;
        }

        int IVsCodeWindow.SetViewClassID(ref Guid clsidView) => 0;

        int IVsCodeWindow.GetViewClassID(out Guid pclsidView)
        {
            pclsidView = Guid.Empty;
            return 0;
        }

        int IVsCodeWindow.SetBaseEditorCaption(string[] pszBaseEditorCaption) => 0;

        int IVsCodeWindow.GetEditorCaption(READONLYSTATUS dwReadOnly, out string pbstrEditorCaption)
        {
            pbstrEditorCaption = Text;
            return 0;
        }

        int IVsCodeWindow.Close() => 0;

        private sealed class Parser
        {
            public event EventHandler parserInvalidated;

            public event EventHandler ConnectionChanged;

            public void RaiseConnectionChanged(IVsTextView view)
            {
                ConnectionChanged?.Invoke(new Span(view), EventArgs.Empty);
                parserInvalidated?.Invoke(this, EventArgs.Empty);
            }
        }

        private sealed class ConnectionInfoCopy : ICloneable
        {
            private readonly string ConnectionString;

            public ConnectionInfoCopy(UIConnectionInfo info)
            {
                ConnectionString = new System.Data.SqlClient.SqlConnectionStringBuilder { DataSource = info.ServerName ?? "", InitialCatalog = ConnectionDlg.UIConnectionInfoUtil.GetDatabaseName(info) ?? "", IntegratedSecurity = true }.ConnectionString;
            }

            public object Clone() => MemberwiseClone();
        }

        private sealed class Span : ITextSpan
        {
            private readonly ITextSpan e;

            private readonly object view;

            public Span(object view)
            {
                this.view = view;
                e = this;
            }

            public object TextView => view;
        }
    }
}
