// Stand-in for SSMS's Object Explorer service: the selected nodes; it sits in a container with the ContextService.
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public class ObjectExplorerService : Component, IObjectExplorerService
    {
        public ObjectExplorerService()
        {
            Container container = new Container();
            container.Add(this);
            container.Add(Context);
        }

        public ContextService Context { get; } = new ContextService();

        public List<INodeInformation> SelectedNodes { get; } = new List<INodeInformation>();

        public void GetSelectedNodes(out int arraySize, out INodeInformation[] nodes)
        {
            nodes = SelectedNodes.ToArray();
            arraySize = nodes.Length;
        }

        /// <summary>Selects a node, as a click in the tree does.</summary>
        public void Select(INavigationContext node)
        {
            SelectedNodes.Clear();
            SelectedNodes.Add(node);
            Context.ObjectExplorerContext.RaiseCurrentContextChanged(node);
        }
    }
}
