// Stand-in for SSMS's Object Explorer tree control (the tool window's TreeView), with the private members the
// add-in reaches by reflection: its expanding and selection events, and the lookup of a connected server's node.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace Microsoft.SqlServer.Management.SqlStudio.Explorer
{
    public class ExplorerTreeView : TreeView
    {
        /// <summary>The connected servers: connection string, and the hierarchy of the server's nodes.</summary>
        public Dictionary<string, IExplorerHierarchy> Connected { get; } = new Dictionary<string, IExplorerHierarchy>();

        private event EventHandler NodeExpanding;

        private event EventHandler NodeSelected;

        private bool IsConnected(SqlOlapConnectionInfoBase ci)
        {
            return Connected.ContainsKey(ci.ConnectionString);
        }

        private IExplorerHierarchy GetExplorerHierarchy(SqlOlapConnectionInfoBase ci, string name)
        {
            return Connected.TryGetValue(ci.ConnectionString, out IExplorerHierarchy h) ? h : null;
        }
    }
}
