using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>The connection of the active query window (<c>Addin.ConnectionProvider</c>).</summary>
internal sealed class ConnectionProvider
{
    public UIConnectionInfo CurrentConnection => QueryWindow.Active?.Connection;
}
