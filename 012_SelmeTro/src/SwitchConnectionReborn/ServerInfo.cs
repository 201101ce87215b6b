using System.Drawing;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// A server entry of the switch-connection panel: its connection and its colour.
/// </summary>
internal class ServerInfo
{
    internal UIConnectionInfo c;

    internal Color d;

    internal ServerInfo(UIConnectionInfo connection, Color color)
    {
        c = connection;
        d = color;
    }
}
