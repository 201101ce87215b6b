using System.Collections.Generic;
using System.Linq;
using Ssms.StandIn;
using Xunit;

// The host stand-in keeps SSMS's process-wide state in statics (HostDte.Current, ServiceCache): tests that start a
// host must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartTests012
{
    private const string Command = "SSMSToolsPack.Connect.SelmeTro_";

    private static HostWindow QueryWithGrid(HostDte host)
    {
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "SELECT id, name FROM dbo.People;");
        query.Server = "SRV1";
        query.Database = "Sales";
        query.Grid = new List<string[]> { new[] { "id", "name" }, new[] { "1", "Ann" }, new[] { "2", "O'Brien" } };
        return query;
    }

    [Fact]
    public void SelmeTro_starts_with_the_add_in_and_puts_its_commands_on_the_Tools_menu()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        Assert.Equal(43, host.Commands.List.Count(c => c.Name.StartsWith(Command)));
        HostCommandBar menu = host.CommandBarsHost.List.First(b => b.Name == "Tools").ControlsHost.List.First(c => c.Caption == "SSMS Tools Pack").Bar;
        Assert.Contains(menu.ControlsHost.List, c => c.Command?.Name == Command + "LicenseGate_ShowLicensingForm");
    }

    [Fact]
    public void Generate_insert_statements_writes_the_focused_grid_into_the_editor()
    {
        var host = new HostDte();
        PartTests002.Start(host);
        HostWindow query = QueryWithGrid(host);
        Assert.True(host.Commands.Run(Command + "InsertStatementsPackage_GenerateInsertStatements"));
        Assert.StartsWith("INSERT INTO [Result1] ([id], [name])\nVALUES\n    (1, 'Ann'),\n    (2, 'O''Brien');\n",
            query.DocumentHost.TextHost.Text.Replace("\r\n", "\n"));
    }
}
