// Stands in for the context of an SSMS Object Explorer item (INavigableItem.Context): its URN path and parent.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INodeContext
    {
        string Context { get; }

        INodeContext Parent { get; }
    }
}
