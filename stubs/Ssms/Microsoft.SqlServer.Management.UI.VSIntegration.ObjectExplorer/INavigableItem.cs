// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableItem
// (SqlWorkbench.Interfaces.dll): an Object Explorer item; the code reads its node context.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INavigableItem
    {
        INodeInformation Context { get; }

        string Name { get; }
    }
}
