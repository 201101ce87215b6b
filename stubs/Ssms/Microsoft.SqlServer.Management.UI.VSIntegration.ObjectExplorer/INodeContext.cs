// Stands in for Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeContext
// (SqlWorkbench.Interfaces.dll): a node's context string (its Urn).
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INodeContext
    {
        string Context { get; }
    }
}
