using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The connections of a query window connected to a server group: the group's name and its servers.
/// </summary>
public class ConnectionGroupInfo : List<UIConnectionInfo>
{
    public string Name { get; set; }
}
