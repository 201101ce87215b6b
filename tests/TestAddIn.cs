using System;
using EnvDTE;
using Ssms.StandIn;

/// <summary>The add-in instance SSMS hands a host: its ProgID and the object that runs its commands.</summary>
[StandsFor(typeof(AddIn))]
public sealed class TestAddIn
{
    public string ProgID => "SSMSToolsPack.Connect";

    public string Name => "SSMS Tools Pack";

    public object Object { get; set; }

    public bool Connected { get; set; } = true;

    /// <summary>The host that create makes with an instance's AddIn, handed to that instance as its object.</summary>
    internal static T Connect<T>(Func<AddIn, T> create)
    {
        TestAddIn addIn = new TestAddIn();
        T host = create(ComProxy.As<AddIn>(addIn));
        addIn.Object = host;
        return host;
    }
}
