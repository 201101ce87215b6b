using System.Linq;
using System.Windows.Forms;

/// <summary>
/// SSMS's Object Explorer as the features reach it: its tree (<see cref="n"/>, the tree of SSMS's Object Explorer
/// tool window, or a tree of its own while there is none), and the Registered Servers tree.
/// </summary>
public sealed class ObjectExplorer
{
    private TreeView tree;

    public TreeView n => tree ?? (tree = SelmeTroHost.Current.Dte.Windows.OfType<EnvDTE.Window>()
        .Select(w => (w.Object as Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.ObjectExplorerToolWindow)?.Window as TreeView)
        .FirstOrDefault(t => t != null) ?? new TreeView());

    public TreeView RegisteredServers { get; } = new TreeView();
}
