using System.Windows.Forms;

/// <summary>
/// SSMS's Object Explorer as the features reach it: its tree (<see cref="n"/>), and the Registered Servers tree.
/// </summary>
public sealed class ObjectExplorer
{
    public TreeView n { get; } = new TreeView();

    public TreeView RegisteredServers { get; } = new TreeView();
}
