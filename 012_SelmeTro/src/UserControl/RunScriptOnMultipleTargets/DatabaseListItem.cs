/// <summary>
/// One database of a server in the target list.
/// </summary>
public class DatabaseListItem
{
    private readonly string server;

    private readonly string database;

    public DatabaseListItem(string server, string database)
    {
        this.server = server;
        this.database = database;
    }

    public string Server => server;

    // The database name.
    public string c()
    {
        return database;
    }

    public override string ToString()
    {
        return database;
    }
}
