using System;
using System.Reflection;
using EnvDTE;
using Extensibility;
using Microsoft.VisualStudio.Shell.Interop;
using Ssms.StandIn;
using Xunit;

public class PartTests002
{
    /// <summary>The start as SSMS and the package do it: the add-in is created, handed its AddIn and connected
    /// (prepare: what the host does with them before, as 006's start).</summary>
    internal static a Start(HostDte host, Action<VsAddIn, a> prepare = null)
    {
        VsAddIn addInInst = new VsAddIn((DTE)host.Dte, typeof(a));
        a addIn = new a();
        addInInst.Object = addIn;
        prepare?.Invoke(addInInst, addIn);
        Array custom = new object[0];
        addIn.OnConnection(host.Dte, ext_ConnectMode.ext_cm_Startup, addInInst, ref custom);
        host.Events.DTEEventsHost.OnBeginShutdown += () => addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        return addIn;
    }

    [Fact]
    public void The_add_in_connects_with_the_DTE_and_the_AddIn_the_package_hands_it()
    {
        var host = new HostDte();
        a addIn = Start(host);
        Assert.Equal(host.FullName, addIn.Dte2.FullName);
        Assert.Equal("SSMSToolsPack.Connect", addIn.AddInInstance2.ProgID);
        Assert.Same(addIn, addIn.AddInInstance2.Object);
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
