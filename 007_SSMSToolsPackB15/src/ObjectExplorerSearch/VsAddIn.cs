/*
 * Supplies an in-memory EnvDTE AddIn object, built from a DTE instance and a type that carries
 * ProgId and Guid attributes. Name and Description are worked out when the object is created.
 * Collection returns null and Remove does nothing.
 */
using System;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using System.ComponentModel.Design;

public class VsAddIn : AddIn
{
    private bool _connected;
    private string _description;
    private DTE _DTE;
    private string _Guid;
    private string _name;
    private object _object;
    private string _ProgID;
    private string _SatelliteDllPath;
    public VsAddIn(DTE application, Type type)
    {
        DTE = application;
        // Single throws unless the type, counting inherited attributes, has exactly one
        // ProgIdAttribute; the Guid lookup on the next line follows the same rule.
        ProgID = type.GetCustomAttributes(typeof(ProgIdAttribute), true).OfType<ProgIdAttribute>().Single().Value;
        Guid = type.GetCustomAttributes(typeof(GuidAttribute), true).OfType<GuidAttribute>().Single().Value;
        // Name shows the assembly version, and Description shows the current year at the moment of
        // creation.
        Name = "Extension: " + type.Assembly.GetName().Version;
        Description = "Extension Version " + DateTime.Now.Year + ".";
        // The object reports itself as connected from the start.
        Connected = true;
    }
    public AddIns Collection
    {
        get { return null; }
    }
    public bool Connected
    {
        get { return _connected; }
        set { _connected = value; }
    }
    public string Description
    {
        get { return _description; }
        set { _description = value; }
    }
    public DTE DTE
    {
        get { return _DTE; }
        private set { _DTE = value; }
    }
    public string Guid
    {
        get { return _Guid; }
        private set { _Guid = value; }
    }
    public string Name
    {
        get { return _name; }
        private set { _name = value; }
    }
    public object Object
    {
        get { return _object; }
        set { _object = value; }
    }
    public string ProgID
    {
        get { return _ProgID; }
        private set { _ProgID = value; }
    }
    public string SatelliteDllPath
    {
        get { return _SatelliteDllPath; }
    }
    public void Remove()
    {
    }
}
