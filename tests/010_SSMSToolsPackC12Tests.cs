using System.Linq;
using EnvDTE;
using Ssms.StandIn;
using Xunit;

public class PartTests010
{
    [StandsFor(typeof(AddIn))]
    public class TestAddIn
    {
        public string ProgID => "SSMSToolsPack.Connect";
        public string Name => "SSMS Tools Pack";
        public object Object { get; set; }
        public bool Connected { get; set; } = true;
    }

    internal static C12Host Start(HostDte host)
    {
        TestAddIn addIn = new TestAddIn();
        C12Host c12 = new C12Host(host.Dte, ComProxy.As<AddIn>(addIn));
        addIn.Object = c12;
        return c12;
    }

    [Fact]
    public void Every_pack_is_created_and_registers_its_commands()
    {
        HostDte host = new HostDte();
        C12Host c12 = Start(host);
        Assert.Equal(21, c12.Packs.Count);
        Assert.True(c12.Registered.Count > 40, string.Join(", ", c12.Registered.Keys));
    }
}
