// Stand-in for SSMS's Object Explorer INodeInformation: a node, with its context and services (its menu handler)
// and its parent node.
using System;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INodeInformation : INodeContext, IServiceProvider
    {
        /// <summary>The node's parent (null for a server node).</summary>
        INodeInformation Parent { get; }
    }
}
