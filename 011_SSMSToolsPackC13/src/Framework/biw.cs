using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>The active window's connection as text (<c>biw.u.s()</c> the server, <c>biw.u.u()</c> the database).</summary>
internal static class biw
{
    public static ActiveConnection u { get; } = new ActiveConnection();

    internal sealed class ActiveConnection
    {
        public string s()
        {
            return QueryWindow.Active?.Connection?.ServerName ?? "";
        }

        public string u()
        {
            return QueryWindow.Active?.Connection == null ? "" : UIConnectionInfoUtil.GetDatabaseName(QueryWindow.Active.Connection);
        }
    }
}
