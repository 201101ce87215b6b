// Stands in for SSMS's INavigableItem (Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer): an Object
// Explorer item with its name and its context (the item's URN context and its parent's).
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INavigableItem
    {
        string Name { get; }

        INavigableContext Context { get; }
    }
}
