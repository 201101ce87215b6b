// Stands in for the context of an SSMS Object Explorer item (INavigableItem.Context): a node context that knows its
// parent's.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INavigableContext : INodeContext
    {
        /// <summary>The context of the node's parent (null at the root).</summary>
        INodeContext Parent { get; }
    }
}
