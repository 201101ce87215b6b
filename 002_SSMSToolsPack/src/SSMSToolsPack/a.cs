using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;
using Extensibility;

/// <summary>
/// The add-in that the package <c>SSMSToolsPack.Connect</c> creates and connects with the DTE: it creates the
/// feature parts and runs their commands through <see cref="IDTCommandTarget"/>.
/// </summary>
[ComVisible(true)]
[Guid("6A1C6F0E-2C55-4D0A-9B7E-3C5A8E0B8F21")]
[ProgId("SSMSToolsPack.Connect")]
public class a : IDTExtensibility2, IDTCommandTarget
{
    /// <summary>
    /// The feature parts' command targets, each answering for its own commands.
    /// </summary>
    private readonly List<IDTCommandTarget> parts = new List<IDTCommandTarget>();

    public DTE2 Dte2 { get; private set; }

    public AddIn AddInInstance2 { get; private set; }

    public void OnConnection(object app, ext_ConnectMode connectMode, object addInInst, ref Array custom)
    {
        Dte2 = (DTE2)app;
        AddInInstance2 = (AddIn)addInInst;
    }

    public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
    {
    }

    public void OnAddInsUpdate(ref Array custom)
    {
    }

    public void OnStartupComplete(ref Array custom)
    {
    }

    public void OnBeginShutdown(ref Array custom)
    {
    }

    public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
    {
        foreach (IDTCommandTarget part in parts)
        {
            vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
            object text = null;
            part.QueryStatus(commandName, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
            if (status != vsCommandStatus.vsCommandStatusUnsupported)
            {
                part.Exec(commandName, executeOption, ref varIn, ref varOut, ref handled);
                return;
            }
        }
    }

    public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus statusOption, ref object commandText)
    {
        foreach (IDTCommandTarget part in parts)
        {
            part.QueryStatus(commandName, neededText, ref statusOption, ref commandText);
            if (statusOption != vsCommandStatus.vsCommandStatusUnsupported)
            {
                return;
            }
        }
    }
}
