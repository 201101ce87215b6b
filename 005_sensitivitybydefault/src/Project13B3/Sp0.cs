/*
 * Small data holders: an EntityModel paired with a Type, byte and item counters, a Urn subclass
 * that only forwards its constructors, and an ExplorerNode wrapper that exposes one Object
 * Explorer node record under two interfaces.
 */
using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows.Forms;
using PostSharp.Patterns.Contracts;

public class EntityMapping
{
	private EntityModel _existingConnection;

	private Type _registeredServerItemType;

	public EntityModel Model
	{
		get
		{
			return this._existingConnection;
		}
		set
		{
			this._existingConnection = value;
		}
	}

	public Type ModelType
	{
		get
		{
			return this._registeredServerItemType;
		}
		set
		{
			this._registeredServerItemType = value;
		}
	}
}

public class Statistics
{
	public long Bytes;

	public int Count;
}

public class ObjectUrn : Microsoft.SqlServer.Management.Sdk.Sfc.Urn
{
	public ObjectUrn()
	{
	}

	public ObjectUrn(string value) : base(value)
	{
	}
}

public class ExplorerNode
{
	private Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation nodeInfo;

	public Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation NodeInfo
	{
		get
		{
			return this.nodeInfo;
		}
	}

	public Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeContext NodeContext
	{
		get
		{
			// The same stored object is returned as INodeContext; both this and NodeInfo give null
			// when the node was built with null.
			return this.nodeInfo;
		}
	}

	public string UrnPath
	{
		get
		{
			// Unlike NodeInfo, the string properties turn a null node into an empty string, so
			// callers can use them without a null check.
			if (this.nodeInfo == null)
			{
				return "";
			}
			return this.nodeInfo.UrnPath;
		}
	}

	public string ContextText
	{
		get
		{
			if (this.nodeInfo == null)
			{
				return "";
			}
			return this.nodeInfo.Context;
		}
	}

	public ExplorerNode(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation valNodeInfo)
	{
		this.nodeInfo = valNodeInfo;
	}
}
