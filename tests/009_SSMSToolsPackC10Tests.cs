using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Ssms.StandIn;
using Xunit;

public class PartTests009
{
    private const string ProgId = "SSMSToolsPack.Connect";

    public class TestAddIn
    {
        public string ProgID => ProgId;

        public object Object { get; set; }
    }

    private static (HostDte, C10Host) Start()
    {
        var dte = new HostDte();
        var addIn = new TestAddIn();
        var host = new C10Host(dte.Dte, ComProxy.As<AddIn>(addIn));
        addIn.Object = host;
        return (dte, host);
    }

    private static GridControl QueryWithGrid(HostDte dte, string text, out HostWindow window)
    {
        window = dte.OpenQueryWindow("SQLQuery1.sql", text);
        var editor = (SqlScriptEditorControl)window.Object;
        window.Grid = new List<string[]> { new[] { "Id", "Name" }, new[] { "1", "O'Brien" }, new[] { "2", "NULL" } };
        return editor.Grids[0];
    }

    [Fact]
    public void Startup_creates_every_feature_and_registers_their_commands()
    {
        var (dte, host) = Start();
        Assert.Equal(15, host.OptionsPages.Select(p => p.GetType()).Distinct().Count());
        string[] names = dte.Commands.List.Select(c => c.Name).ToArray();
        foreach (string command in new[] { "ExecutionPlanAnalyzer", "FavoritesSendScriptToAnotherQWindow", "InsertRowToDocument", "ExportGridsToClipboard", "SearchInGrid", "GenerateCRUD", "TSQLFormaterToolstrip1", "WindowColoring-small", "ManageCustomScripts", "SSMSRevealed", "OpenOldHistoryCommand" })
        {
            Assert.Contains(ProgId + "." + command, names);
        }
        Assert.Contains(dte.CommandBarsHost.Find("Tools").ControlsHost.List, c => c.Caption == "Insert Statements");
    }

    [Fact]
    public void Insert_rows_command_puts_insert_statements_for_the_selected_rows_at_the_top_of_the_query()
    {
        var (dte, host) = Start();
        GridControl grid = QueryWithGrid(dte, "SELECT 1", out HostWindow window);
        grid.SelectedCells.Add(new BlockOfCells(0, 1) { Width = 2, Height = 2 });
        dte.Commands.Run(ProgId + ".InsertRowToDocument");
        string text = window.DocumentHost.TextHost.Text;
        Assert.StartsWith("BEGIN TRANSACTION", text);
        Assert.Contains("INSERT INTO #Results ([Id], [Name])", text);
        Assert.Contains("SELECT 1, N'O''Brien' UNION ALL", text);
        Assert.Contains("SELECT 2, NULL", text);
        Assert.EndsWith("SELECT 1", text);
    }
}
