using System;
using System.Reflection;
using EnvDTE;
using Extensibility;
using Microsoft.VisualStudio.Shell.Interop;
using Ssms.StandIn;
using Xunit;

public class PartTests002
{
    /// <summary>The start as SSMS and the package do it: the add-in is created, handed its AddIn and connected.</summary>
    internal static a Start(HostDte host)
    {
        VsAddIn addInInst = new VsAddIn((DTE)host.Dte, typeof(a));
        a addIn = new a();
        addInInst.Object = addIn;
        Array custom = new object[0];
        addIn.OnConnection(host.Dte, ext_ConnectMode.ext_cm_Startup, addInInst, ref custom);
        host.Events.DTEEventsHost.OnBeginShutdown += () => addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        return addIn;
    }

    /// <summary>The package's own start (what Initialize calls once SetSite, which needs WPF, is done): sited with
    /// the host's services, SetupCommandBars creates and connects the add-in; the shell's shutdown disconnects it.</summary>
    internal static a StartPackage(HostDte host, out SSMSToolsPack.Connect package)
    {
        package = new SSMSToolsPack.Connect();
        host.OfferServices(package);
        typeof(SSMSToolsPack.Connect).GetMethod("SetupCommandBars", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(package, null);
        a addIn = (a)typeof(SSMSToolsPack.Connect).GetField("addIn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(package);
        host.AddInList.Add(addIn.AddInInstance2);
        return addIn;
    }

    internal static bool Connected(SSMSToolsPack.Connect package) => typeof(SSMSToolsPack.Connect).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(package) != null;

    [Fact]
    public void The_package_connects_the_add_in_with_the_DTE_and_disconnects_it_at_shutdown()
    {
        var host = new HostDte();
        a addIn = StartPackage(host, out SSMSToolsPack.Connect package);
        Assert.Equal(host.FullName, addIn.Dte2.FullName);
        Assert.Equal("SSMSToolsPack.Connect", addIn.AddInInstance2.ProgID);
        Assert.Same(addIn, addIn.AddInInstance2.Object);
        Assert.Same(package, addIn.ShellPackage);
        Assert.Same(addIn, host.Commands.Find("SSMSToolsPack.Connect.About").Owner.Object);
        host.Quit();
        Assert.False(Connected(package));
    }

    [Fact]
    public void The_package_resolves_the_add_in_assembly_by_its_name_and_SetSite_stops_at_WPF()
    {
        var package = new SSMSToolsPack.Connect();
        MethodInfo resolver = typeof(SSMSToolsPack.Connect).GetMethod("AssemblyResolver", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Same(typeof(a).Assembly, resolver.Invoke(package, new object[] { null, new ResolveEventArgs("SSMSToolsPack, Version=1.0.0.0") }));
        Assert.Null(resolver.Invoke(package, new object[] { null, new ResolveEventArgs("Other, Version=1.0.0.0") }));
        var host = new HostDte();
        host.AddService(typeof(SDTE).GUID, host.Dte);
        Assert.ThrowsAny<System.IO.FileNotFoundException>(() => ((IVsPackage)package).SetSite(ComProxy.As<Microsoft.VisualStudio.OLE.Interop.IServiceProvider>(host)));
    }
}
