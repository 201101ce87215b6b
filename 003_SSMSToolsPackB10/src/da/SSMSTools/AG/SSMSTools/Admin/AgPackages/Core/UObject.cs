/*
 * Wraps Object Explorer node information so callers read UrnPath and Context as empty strings
 * rather than handling a null node.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

public class NodeInfoWrapper
{
    public INodeInformation NodeInformation { get; private set; }

    public NodeInfoWrapper(INodeInformation nodeInformation)
    {
        this.NodeInformation = nodeInformation;
    }

    public string UrnPath
    {
        get
        {
            if (NodeInformation == null)
            {
                return "";
            }

            return NodeInformation.UrnPath;
        }
    }

    public string Context
    {
        get
        {
            if (NodeInformation == null)
            {
                return "";
            }

            return NodeInformation.Context;
        }
    }
}
