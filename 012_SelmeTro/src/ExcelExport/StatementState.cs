/// <summary>
/// One checkable server/database entry of a target list (kind 0 = the window's own connection).
/// </summary>
public class StatementState
{
	private readonly int kind;

	private readonly string serverName;

	private readonly string databaseName;

	public StatementState(int kind, string serverName, string databaseName)
	{
		this.kind = kind;
		this.serverName = serverName;
		this.databaseName = databaseName;
	}

	public int Kind => kind;

	public string ServerName => serverName;

	public string DatabaseName => databaseName;

	public override string ToString()
	{
		return string.IsNullOrEmpty(databaseName) ? serverName : serverName + "." + databaseName;
	}
}
