// Stands in for Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation
// (SqlWorkbench.Interfaces.dll): an Object Explorer node's place: its parent.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INodeInformation
    {
        INodeInformation Parent { get; }
    }
}
