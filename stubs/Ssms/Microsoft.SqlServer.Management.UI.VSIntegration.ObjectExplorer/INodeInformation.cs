// Stand-in for SSMS's Object Explorer INodeInformation: a node, with its context and services (its menu handler)
// and its parent node.
using System;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INodeInformation : INodeContext, IServiceProvider
    {
        INodeInformation Parent { get; }
    }
}
