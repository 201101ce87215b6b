using System.Linq;
using Ssms.StandIn;

internal static class TestWindows
{
    /// <summary>A query window with its text and connection, and its first results grid if one is given.</summary>
    internal static HostWindow Query(HostDte host, string server, string database, string text, params string[][] grid)
    {
        HostWindow window = host.OpenQueryWindow("SQLQuery1.sql", text);
        window.Server = server;
        window.Database = database;
        if (grid.Length > 0)
        {
            window.Grid = grid.ToList();
        }
        return window;
    }
}
