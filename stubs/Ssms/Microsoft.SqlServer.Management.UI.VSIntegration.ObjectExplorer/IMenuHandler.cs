// Stand-in for SSMS's Object Explorer IMenuHandler: a node's context-menu item, told the node it serves.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface IMenuHandler
    {
        INodeInformation Parent { get; set; }
    }
}
