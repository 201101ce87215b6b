/*
 * Describes an add-in to the EnvDTE host as an AddIn object built from a DTE instance and the
 * add-in's Type. The constructor reads the add-in's identity from attributes on that type, builds
 * a display name and a description, and marks the add-in connected. After construction, only
 * Connected, Description and Object can be changed from outside.
 */
using EnvDTE;
using System;
using System.Linq;
using System.Runtime.InteropServices;

public class AddInHost : AddIn
{
    private bool connected;

    private string description;

    private DTE dte;

    private string guid;

    private string name;

    private object addInObject;

    private string progId;

    private string satelliteDllPath;

    /// <summary>
    /// Always returns null, so this host reports no AddIns collection.
    /// </summary>
    public AddIns Collection
    {
        get
        {
            return null;
        }
    }

    public bool Connected
    {
        get
        {
            return this.connected;
        }
        set
        {
            this.connected = value;
        }
    }

    public string Description
    {
        get
        {
            return this.description;
        }
        set
        {
            this.description = value;
        }
    }

    public DTE DTE
    {
        get
        {
            return this.dte;
        }
        private set
        {
            this.dte = value;
        }
    }

    public string Guid
    {
        get
        {
            return this.guid;
        }
        private set
        {
            this.guid = value;
        }
    }

    public string Name
    {
        get
        {
            return this.name;
        }
        private set
        {
            this.name = value;
        }
    }

    public object Object
    {
        get
        {
            return this.addInObject;
        }
        set
        {
            this.addInObject = value;
        }
    }

    public string ProgID
    {
        get
        {
            return this.progId;
        }
        private set
        {
            this.progId = value;
        }
    }

    public string SatelliteDllPath
    {
        get
        {
            return this.satelliteDllPath;
        }
    }

    /// <summary>
    /// Single() throws InvalidOperationException unless the type carries exactly one
    /// ProgIdAttribute and exactly one GuidAttribute, inherited ones included. The name ends with
    /// the assembly's version in its four-part form.
    /// </summary>
    public AddInHost(DTE dte, Type addInType)
    {
        DTE = dte;
        ProgID = addInType.GetCustomAttributes(typeof(ProgIdAttribute), inherit: true).OfType<ProgIdAttribute>().Single().Value;
        Guid = addInType.GetCustomAttributes(typeof(GuidAttribute), inherit: true).OfType<GuidAttribute>().Single().Value;
        Name = "SSMSTools SSDT " + addInType.Assembly.GetName().Version;
        // The year is read from the clock at construction, so the text shows the year this host
        // was created.
        Description = "Free SSMS add-in to generate T-SQL DDL CREATE scripts. It auto generates table, view, function, procedure, type CREATE script including dependent objects based on keyboard shortcut in any database of any SQL Server instance. Select multiple schema-qualified names (database is optional), right-click, and then choose SSMSTools Create option or type keyboard shortcut (Ctrl+8+6). Copyright Sample Vendor Ltd, Year " + DateTime.Now.Year + ", All Rights Reserved.";
        Connected = true;
    }

    public void Remove()
    {
    }
}
