// Stand-in for SSMS's Object Explorer INavigationContext: a node as the context change event hands it.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INavigationContext : INodeInformation
    {
    }
}
