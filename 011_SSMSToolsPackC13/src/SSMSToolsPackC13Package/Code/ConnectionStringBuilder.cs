/*
 * Pairs a StringBuilder with a UIConnectionInfo and has no behaviour of its own.
 */
using PostSharp.Aspects;
using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed class ConnectionStringBuilder
{
	public StringBuilder Builder;

	public UIConnectionInfo ConnectionInfo;
}
