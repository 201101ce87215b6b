/*
 * Holds small data types for Object Explorer work and a wrapper around an INodeInformation node.
 * The wrapper hands back the same node as INodeInformation or as INodeContext. Its UrnPath and
 * Context return an empty string instead of failing when the node is null.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;

public class ObjectBinding
{
    public ColumnKind Descriptor { get; set; }
    public Type ObjectType { get; set; }
    public ObjectBinding() { }
}

public class Usage
{
    public long Bytes;
    public int Count;
    public Usage() { }
}

public class ObjectUrn : Microsoft.SqlServer.Management.Sdk.Sfc.Urn
{
    public ObjectUrn() { }
    public ObjectUrn(string urnString) : base(urnString) { }
}

public class NodeInfoWrapper 
{
    private INodeInformation node;
    public NodeInfoWrapper(INodeInformation node) { this.node = node; }

    public INodeInformation NodeInformation
    {
        get { return node; }
    }

    public INodeContext NodeContext
    {
        get { return node; }
    }

    public string UrnPath
    {
        get
        {
            if (node == null) return String.Empty;
            return ((INodeContext)node).UrnPath;
        }
    }

    public string Context
    {
        get
        {
            if (node == null) return String.Empty;
            return ((INodeContext)node).Context;
        }
    }
}
