/*
 * Plain data holders that link a group description, a group node carrying connection details and
 * its registered server entries, and a pairing of a string builder with connection info. Groups
 * and server entries can point to each other through Parent, Group and Databases; nothing here
 * sets those links.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed class ServerGroupInfo
{
    public string Title;
    public string Text;
    public bool IsEnabled;
    public ServerGroupNode Group;
    public int Level;
    public bool IsHidden;
    public bool IsReadOnly;
}

internal sealed class ServerGroupNode
{
    public ServerGroupInfo Parent;
    public string Name;
    public string Description;
    public UIConnectionInfo ConnectionInfo;
    /// <summary>
    /// Databases starts as an empty list, so callers can add entries without a null check, while
    /// the other reference fields start null.
    /// </summary>
    public IList<RegisteredServerNode> Databases = new List<RegisteredServerNode>();
    public string ConnectionString;
    public SearchDataOptions Options;
}

internal sealed class RegisteredServerNode
{
    public ServerGroupNode Group;
    public string Name;
    public string ServerName;
    public string Description;
    public DataSet Data;
}

internal sealed class ConnectionInfoBuilder
{
    public StringBuilder Builder;
    public UIConnectionInfo ConnectionInfo;
}
