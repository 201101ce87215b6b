// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation
// (SqlWorkbench.Interfaces.dll): where an Object Explorer node stands (its parent and its URN-like context).
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INodeInformation
    {
        INodeInformation Parent { get; }

        string Context { get; }
    }
}
