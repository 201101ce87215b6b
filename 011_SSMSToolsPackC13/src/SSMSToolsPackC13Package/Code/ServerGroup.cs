/*
 * Holds a CompareOptions value, a string, a UIConnectionInfo and a list of ServerEntry that starts
 * empty rather than null.
 */
using PostSharp.Aspects;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed class ServerGroup
{
	public CompareOptions a;

	public string b;

	public UIConnectionInfo c;

	public IList<ServerEntry> d = new List<ServerEntry>();
}
