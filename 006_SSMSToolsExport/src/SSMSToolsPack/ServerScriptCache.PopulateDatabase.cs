public partial class ServerScriptCache
{
	/// <summary>
	/// Fills a database's objects from its cache file when there is one, else from the server.
	/// </summary>
	private bool PopulateDatabase(ConnectionRequest request, DatabaseEntry database, SqlBackgroundWorker worker)
	{
		if (LoadFromFile(database, worker))
		{
			return true;
		}
		return LoadFromServer(request, database, worker);
	}
}
