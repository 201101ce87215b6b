// Stand-in for SSMS's Object Explorer context: raises CurrentContextChanged when the selected node changes.
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public class ObjectExplorerContext
    {
        public event NodesChangedEventHandler CurrentContextChanged;

        public void RaiseCurrentContextChanged(INavigationContext node)
        {
            CurrentContextChanged?.Invoke(this, new NodesChangedEventArgs(new List<INavigationContext> { node }));
        }
    }
}
