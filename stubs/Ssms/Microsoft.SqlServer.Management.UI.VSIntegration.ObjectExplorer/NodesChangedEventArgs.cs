// Stand-in for SSMS's Object Explorer NodesChangedEventArgs and its handler: the nodes that became current.
using System;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public delegate void NodesChangedEventHandler(object sender, NodesChangedEventArgs args);

    public class NodesChangedEventArgs : EventArgs
    {
        public NodesChangedEventArgs(IList<INavigationContext> changedNodes)
        {
            ChangedNodes = changedNodes;
        }

        public IList<INavigationContext> ChangedNodes { get; }
    }
}
