/// <summary>A database the script runs on, shown as "database" and kept as "server.database".</summary>
internal sealed class ScriptTarget
{
    public ScriptTarget(string server, string database)
    {
        Server = server;
        Database = database;
    }

    public string Server { get; }

    public string Database { get; }

    public string GetBody()
    {
        return Server + "." + Database;
    }

    public override string ToString()
    {
        return Database;
    }
}
