/*
 * Plain data holder for one server: its group, names, description and a results DataSet.
 */
using PostSharp.Aspects;
using System.Data;

internal sealed class ServerEntry
{
	public ServerGroup Owner;

	public string Name;

	public string ServerName;

	public string Description;

	public DataSet Results;
}
