using System;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.Grid;
using Ssms.StandIn;
using Xunit;

public class PartTests011
{
    /// <summary>The add-in instance SSMS hands the host: its ProgID and the object that runs its commands.</summary>
    public sealed class C13AddIn
    {
        public string ProgID => "SSMSToolsPack.Connect";

        public string Name => "SSMS Tools Pack";

        public object Object { get; set; }
    }

    private static C13Host Start(out HostDte host)
    {
        host = new HostDte();
        C13AddIn addIn = new C13AddIn();
        C13Host c13 = new C13Host(host.Dte, ComProxy.As<AddIn>(addIn));
        addIn.Object = c13;
        return c13;
    }

    [Fact]
    public void The_host_creates_every_feature_and_registers_their_commands()
    {
        C13Host c13 = Start(out HostDte host);
        Assert.Equal(20, c13.Features.Count);
        Assert.Equal(3, c13.ToolWindows.Count);
        Assert.Contains(host.Commands.List, c => c.Name == "SSMSToolsPack.Connect.C13.InsertStatementsPage.InsertStatementsRun");
        Assert.DoesNotContain(host.Commands.List, c => c.Name.EndsWith(".IsTabEnabled"));
    }
}
