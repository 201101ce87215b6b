using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The other half of <see cref="FindInObjectExplorerGate"/>: an object can be found in Object Explorer for a
/// connection to a server; a selected Object Explorer node carries its connection.
/// </summary>
internal sealed partial class FindInObjectExplorerGate
{
    private bool CanFind(UIConnectionInfo connection)
    {
        return connection != null && !string.IsNullOrEmpty(connection.ServerName);
    }

    private UIConnectionInfo GetSelectedNodeTarget()
    {
        return SelmeTroHost.Current?.u.n.SelectedNode?.Tag as UIConnectionInfo;
    }
}
