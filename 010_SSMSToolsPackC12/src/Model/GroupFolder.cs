using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// A group of servers a database search runs on: its connection, its servers, its parent group and the search's
/// settings.
/// </summary>
public class GroupFolder
{
    public GroupFolder()
    {
        Entries = new List<C12ServerEntry>();
        Settings = new GroupFolderSettings();
    }

    public string Name { get; set; }

    public bool IsRoot { get; set; }

    public GroupFolder Parent { get; set; }

    public UIConnectionInfo ConnectionInfo { get; set; }

    public List<C12ServerEntry> Entries { get; private set; }

    public GroupFolderSettings Settings { get; set; }
}

/// <summary>
/// What a database search looks for and how its report is titled: the object kinds (SortOrder, flags 1..32),
/// whether unchanged rows are kept (IsDirty), whether it has run (IsLoaded).
/// </summary>
public class GroupFolderSettings
{
    public string Name { get; set; }

    public string Description { get; set; }

    public bool IsRoot { get; set; }

    public bool IsDirty { get; set; }

    public bool IsLoaded { get; set; }

    public SearchObjectTypes SortOrder { get; set; }
}

/// <summary>
/// The object kinds a database search covers.
/// </summary>
[System.Flags]
public enum SearchObjectTypes
{
    None = 0,
    Tables = 1,
    Views = 2,
    Procedures = 4,
    Functions = 8,
    Triggers = 16,
    Data = 32,
    All = 63
}
