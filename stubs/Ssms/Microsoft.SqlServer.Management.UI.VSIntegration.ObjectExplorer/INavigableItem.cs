// Stands in for Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableItem
// (SqlWorkbench.Interfaces.dll): an Object Explorer item, its name and node.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INavigableItem
    {
        string Name { get; }

        INodeInformation Context { get; }
    }
}
