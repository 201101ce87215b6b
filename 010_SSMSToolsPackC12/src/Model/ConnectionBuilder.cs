using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// A search's report: the text for a new query window and the connection it opens with.
/// </summary>
public class ConnectionBuilder
{
    public UIConnectionInfo ConnectionInfo { get; set; }

    public StringBuilder Buffer { get; set; }
}
