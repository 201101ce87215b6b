// Stand-in for SSMS's Object Explorer tool window: its window is the explorer tree.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public class ObjectExplorerToolWindow
    {
        public ObjectExplorerToolWindow(object window)
        {
            Window = window;
        }

        public object Window { get; }
    }
}
