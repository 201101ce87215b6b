// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.IObjectExplorerService.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface IObjectExplorerService
    {
        void GetSelectedNodes(out int arraySize, out INodeInformation[] nodes);
    }
}
