/*
 * Wraps one Object Explorer node's INodeInformation and exposes it both as itself and as
 * INodeContext, with URN path and context strings that tolerate a missing node.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

public class ObjectExplorerNode2
{
    private readonly INodeInformation _info;

    /// <summary>
    /// There is no null check, so a null info is kept; after that only UrnPath and Context guard
    /// against it, returning an empty string.
    /// </summary>
    public ObjectExplorerNode2(INodeInformation info)
    {
        this._info = info;
    }

    public INodeInformation NodeInformation
    {
        get
        {
            return _info;
        }
    }

    public INodeContext NodeContext
    {
        get
        {
            return _info;
        }
    }

    public string UrnPath
    {
        get
        {
            if (_info == null)
            {
                return "";
            }
            return ((INodeContext)this._info).UrnPath;
        }
    }

    public string Context
    {
        get
        {
            if (_info == null)
            {
                return "";
            }
            return ((INodeContext)this._info).Context;
        }
    }
}
