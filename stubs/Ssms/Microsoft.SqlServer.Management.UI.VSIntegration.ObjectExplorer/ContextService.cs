// Stand-in for SSMS's Object Explorer ContextService, a component beside the Object Explorer service.
using System.ComponentModel;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public class ContextService : Component
    {
        public ObjectExplorerContext ObjectExplorerContext { get; } = new ObjectExplorerContext();
    }
}
