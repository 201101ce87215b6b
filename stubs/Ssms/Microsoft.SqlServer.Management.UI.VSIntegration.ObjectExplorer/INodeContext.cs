// Stand-in for SSMS's Object Explorer node context (SqlWorkbench.Interfaces): the node's URN and connection.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INodeContext
    {
        string UrnPath { get; }

        string Context { get; }

        object Connection { get; }
    }
}
