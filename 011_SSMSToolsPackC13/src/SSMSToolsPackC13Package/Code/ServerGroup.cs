using PostSharp.Aspects;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed class ServerGroup
{
	public ServerGroupInfo Group;

	public string Name;

	public UIConnectionInfo ConnectionInfo;

	public IList<ServerEntry> Servers = new List<ServerEntry>();
}
