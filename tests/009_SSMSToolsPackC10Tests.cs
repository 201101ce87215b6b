using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;
using Ssms.StandIn;
using Xunit;

// The host stand-in hands the add-in SSMS's static services (ServiceCache): tests that start the add-in must not run
// side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartTests009
{
    private const string ProgId = "SSMSToolsPack.Connect";

    /// <summary>SSMS with one query window (its text, connection and first results grid), and the add-in started.</summary>
    private static HostWindow Start(HostDte host, string text, params string[][] grid)
    {
        HostWindow window = host.OpenQueryWindow("SQLQuery1.sql", text);
        window.Server = "SRV1";
        window.Database = "Shop";
        if (grid.Length > 0)
        {
            window.Grid = grid.ToList();
        }
        PartTests002.Start(host);
        return window;
    }

    private static string[][] Fruit => new[] { new[] { "Id", "Name" }, new[] { "1", "O'Brien" }, new[] { "2", "NULL" } };

    [Fact]
    public void Startup_creates_every_feature_and_registers_their_commands()
    {
        var host = new HostDte();
        Start(host, "");
        string[] names = host.Commands.List.Select(c => c.Name).ToArray();
        foreach (string command in new[] { "ExecutionPlanAnalyzer", "FavoritesSendScriptToAnotherQWindow", "InsertRowToDocument", "ExportGridsToClipboard", "SearchInGrid", "GenerateCRUD", "TSQLFormaterToolstrip1", "WindowColoring-small", "ManageCustomScripts", "SSMSRevealed", "OpenOldHistoryCommand", "AboutBox", "ReplacementTexts", "NewQueryTemplate", "SearchDataInAllTables", "Settings" })
        {
            Assert.Contains(ProgId + "." + command, names);
        }
        Assert.Contains(host.CommandBarsHost.Find("Tools").ControlsHost.List, c => c.Caption == "Insert Statements");
    }

    [Fact]
    public void Insert_rows_command_puts_insert_statements_for_the_selected_rows_at_the_top_of_the_query()
    {
        var host = new HostDte();
        HostWindow window = Start(host, "SELECT 1", Fruit);
        GridControl grid = ((Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)window.Object).Grids[0];
        grid.SelectedCells.Add(new BlockOfCells(1, 1) { Width = 2 });
        host.Commands.Run(ProgId + ".InsertRowToDocument");
        string text = window.DocumentHost.TextHost.Text;
        Assert.StartsWith("BEGIN TRANSACTION", text);
        Assert.Contains("INSERT INTO #Results ([Id], [Name])" + System.Environment.NewLine + "SELECT 2, NULL", text);
        Assert.DoesNotContain("O''Brien", text);
        Assert.EndsWith("SELECT 1", text);
    }
}
