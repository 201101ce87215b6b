using System;

internal sealed class ConnectionTarget
{
    private string serverName;
    private string databaseName;

    public ConnectionTarget(string serverName, string databaseName)
    {
        SetServerName(string.Concat(StringTable.fi(37770), serverName, StringTable.fi(37780)));
        SetDatabaseName(string.Concat(StringTable.fi(37770), databaseName, StringTable.fi(37780)));
    }

    public string GetServerName()
    {
        return serverName;
    }

    private void SetServerName(string value)
    {
        serverName = value;
    }

    public string GetDatabaseName()
    {
        return databaseName;
    }

    private void SetDatabaseName(string value)
    {
        databaseName = value;
    }

    public string BuildSummary(string script, bool includeDatabaseSwitch)
    {
        string databaseSwitch = includeDatabaseSwitch
            ? StringTable.fi(37790) + Environment.NewLine + StringTable.fi(37721) + GetDatabaseName() + StringTable.fi(37632) + Environment.NewLine
            : "";

        return StringTable.fi(37782) + GetDatabaseName() + Environment.NewLine
            + StringTable.fi(37789) + Environment.NewLine
            + databaseSwitch
            + script + Environment.NewLine
            + StringTable.fi(37789) + Environment.NewLine
            + StringTable.fi(37662) + Environment.NewLine
            + Environment.NewLine;
    }

    public override string ToString()
    {
        return GetDatabaseName();
    }
}
