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
public class a : AddInConnector, IDTCommandTarget
{
    /// <summary>
    /// The feature parts' command targets, each answering for its own commands.
    /// </summary>
    private readonly List<IDTCommandTarget> parts = new List<IDTCommandTarget>();

    public override void OnConnection(object app, ext_ConnectMode connectMode, object addInInst, ref Array custom)
    {
        Dte = (DTE2)app;
        AddInInstance = (AddIn)addInInst;
        LoadVersion();
        // The add-in's data folder (settings, cache files, trace log) under %APPDATA%; tracing off by default; in
        // SSMS 2016 the add-in's menu goes into the Tools menu, else into the main menu.
        string dataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SSMS Tools Pack");
        System.IO.Directory.CreateDirectory(dataFolder);
        Initialize(IsMajorVersion(), dataFolder, false, dataFolder);
        parts.Add(new C10Host(Dte2, AddInInstance2));
        parts.Add(new C13Host(Dte2, AddInInstance2));
        parts.Add(new C12Host(Dte2, AddInInstance2));
        parts.Add(new SelmeTroHost(Dte2, AddInInstance2));
    }

    /// <summary>
    /// Runs a command: the core's own (its command registry) or a feature part's.
    /// </summary>
    public new void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
    {
        base.Exec(commandName, executeOption, ref varIn, ref varOut, ref handled);
        if (handled)
        {
            return;
        }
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

    public new void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus statusOption, ref object commandText)
    {
        base.QueryStatus(commandName, neededText, ref statusOption, ref commandText);
        if (statusOption != vsCommandStatus.vsCommandStatusUnsupported)
        {
            return;
        }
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
