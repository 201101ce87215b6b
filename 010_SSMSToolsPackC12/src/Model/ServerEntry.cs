using System.Data;

/// <summary>
/// One server (or database) a database search runs on: its name, its group, the query and the results it gave.
/// </summary>
public class C12ServerEntry
{
    public string EntryName { get; set; }

    public GroupFolder Group { get; set; }

    public string ServerName { get; set; }

    public string Query { get; set; }

    public DataSet Results { get; set; }
}
