/*
 * Wraps an Object Explorer node's information object and exposes it both as node information and
 * as node context, with Urn path and context strings that fall back to empty when no information
 * was given.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

public class ExplorerNode
{
	private INodeInformation nodeInformation;

	public ExplorerNode(INodeInformation _NodeInformation)
	{
		nodeInformation = _NodeInformation;
	}

	public INodeInformation NodeInformation
	{
		get
		{
			return nodeInformation;
		}
	}

	public INodeContext NodeContext
	{
		get
		{
			// The same wrapped object is returned, seen through its INodeContext interface.
			return nodeInformation;
		}
	}

	public string UrnPath
	{
		get
		{
			if ((nodeInformation == null) ? true : false)
			{
				return "";
			}
			return nodeInformation.UrnPath;
		}
	}

	public string Context
	{
		get
		{
			if ((nodeInformation == null) ? true : false)
			{
				return "";
			}
			return nodeInformation.Context;
		}
	}
}
