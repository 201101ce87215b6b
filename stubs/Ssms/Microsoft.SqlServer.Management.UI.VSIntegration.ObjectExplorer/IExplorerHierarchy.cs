// Stand-in for SSMS's Object Explorer IExplorerHierarchy: the node tree of one connection.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface IExplorerHierarchy
    {
        string Name { get; }
    }
}
