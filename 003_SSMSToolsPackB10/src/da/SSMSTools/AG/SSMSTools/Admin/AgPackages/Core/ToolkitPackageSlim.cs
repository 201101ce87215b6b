/*
 * Base add-in class that hooks the toolkit into the SQL Server Management Studio automation model
 * through EnvDTE. A derived class is expected to set dte and addIn, call LoadVersion, then call
 * Initialize. Initialize fills the shared DevToolkit settings and builds every handler, passing
 * each one this instance. The host then routes commands through Exec and QueryStatus to the
 * ToolbarSetup factory. OnDisconnection tears down commands, subscribers and the selection-event
 * advise. GetService and GetServiceByType let handlers query COM services from the DTE object.
 */
using EnvDTE;
using EnvDTE80;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

[ComVisible(true)]
public class ToolsAddIn : Extensibility.IDTExtensibility2, IDTCommandTarget
{
    #region Member fields
    /// <summary>
    /// Stays null until a derived class assigns it, and LoadVersion, Initialize,
    /// BuildEnvironmentTable and GetService all read it.
    /// </summary>
    protected DTE2 dte;
    protected AddIn addIn;
    /// <summary>
    /// Each entry gets Cleanup called when the host shuts down or the user closes the add-in, and
    /// the list is exposed read-only as AppState.
    /// </summary>
    protected List<SettingsSerializerBase> subscribers = new List<SettingsSerializerBase>();

    #endregion

    #region Member variables

    public DTE2 Dte
    {
        get { return dte; }
    }

    public AddIn AddIn
    {
        get { return addIn; }
    }

    public IEnumerable<SettingsSerializerBase> AppState
    {
        get { return subscribers; }
    }

    /// <summary>
    /// Set once in the constructor from local time.
    /// </summary>
    public DateTime StartTime { get; private set; }

    public ObjectExplorerBridge ObjectExplorerHook { get; private set; }

    public SelectionEventSink ScriptHandler { get; private set; }

    public TextViewWatcher ConnectionHandler { get; private set; }

    public EventHandlerBase EventHandler { get; private set; }

    public ScriptWindowManager SelectionHandler { get; private set; }

    public ToolbarSetup CommandHandler { get; private set; }

    public CommandBinding CommandRouter { get; private set; }

    public SchemaCache DocumentHandler { get; private set; }

    public TabControlLocator ToolbarHandler { get; private set; }



    #endregion

    #region Constructors

    protected ToolsAddIn()
        : base()
    {
        this.StartTime = System.DateTime.Now;
    }

    /// <summary>
    /// Reads the product version of the host executable (dte.FullName), so dte must be set first,
    /// and Initialize depends on the result.
    /// </summary>
    protected void LoadVersion()
    {
        DevToolkit.AppVersion = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(dte.FullName).ProductVersion);
    }

    protected void Initialize(
        bool firstLoad,
        string name,
        bool debug,
        string loadReason
        )
    {
        // Uses the first two version parts, so a version of 10.50.1600.1 yields "10.50"; this is
        // why LoadVersion has to run before Initialize.
        TraceLogger.AddFileListener(
            DevToolkit.AppVersion.ToString(2),
            loadReason
            );

        TraceLogger.SetEnabled(debug);

        DevToolkit.ServerTable = this.BuildEnvironmentTable();

        // set the name
        DevToolkit.Label = name;

        // Captures the synchronization context of the calling thread, so Initialize must run on
        // the UI thread for DevToolkit.UiContext to be usable there.
        DevToolkit.UiContext = SynchronizationContext.Current;

        // get the window id
        int hash = dte.MainWindow.GetHashCode();
        DevToolkit.RootPath = hash.ToString();

        // Every handler takes this add-in in its constructor, so the fields and DevToolkit values
        // set above are already in place when it is built.
        this.ObjectExplorerHook = new ObjectExplorerBridge(this);

        this.ScriptHandler = new SelectionEventSink(this);

        this.SelectionHandler = new ScriptWindowManager(this);

        // Exec, QueryStatus and OnDisconnection treat a null CommandHandler as "not initialized"
        // and do nothing.
        this.CommandHandler = new ToolbarSetup(this, firstLoad);

        this.CommandRouter = new CommandBinding(this);

        this.DocumentHandler = new SchemaCache(this);

        this.ConnectionHandler = new TextViewWatcher(this);

        this.EventHandler = new EventHandlerBase(this);

        this.ToolbarHandler = new TabControlLocator(this);
    }

    /// <summary>
    /// Builds a three-column name/value table of host and machine facts under the "SSMS General"
    /// category. Numeric values such as LocaleID and ProcessorCount are stored in string-typed
    /// columns.
    /// </summary>
    private DataTable BuildEnvironmentTable()
    {
        string plugins = "";

        var ret = new DataTable("PropertyGridEx");

        ret.Columns.Add("Category", typeof(System.String));
        ret.Columns.Add("Property", typeof(System.String));
        ret.Columns.Add("Value", typeof(System.String));

        ret.Rows.Add(
            "SSMS General",
            "LocaleID",
            dte.LocaleID
            );

        foreach (AddIn addin in dte.AddIns)
        {
            // Every add-in name is followed by a semicolon, so add-ins "A" and "B" give "A;B;",
            // and no add-ins give an empty string.
            plugins = plugins + addin.Name + ";";
        }

        ret.Rows.Add(
                "SSMS General",
                "Plugins",
                plugins
            );

        ret.Rows.Add(
            "SSMS General",
            "OS Version",
            System.Environment.OSVersion.VersionString
        );

        ret.Rows.Add(
            "SSMS General",
            "CLR",
            System.Environment.Version.ToString(3)
        );

        ret.Rows.Add(
            "SSMS General",
            "Processors",
            System.Environment.ProcessorCount
        );

        return ret;
    }
    #endregion

    #region Overrides

    public virtual void OnAddInsUpdate(ref System.Array custom)
    {
    }

    public virtual void OnBeginShutdown(ref System.Array custom)
    {
    }

    public virtual void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
    {
    }

    public virtual void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
    {
        // Only a host shutdown or an explicit user close triggers teardown; any other disconnect
        // mode leaves commands and subscribers untouched.
        if (disconnectMode != Extensibility.ext_DisconnectMode.ext_dm_HostShutdown
            && disconnectMode != Extensibility.ext_DisconnectMode.ext_dm_UserClosed)
        {
            return;
        }

        if (this.CommandHandler == null)
        {
            return;
        }

        // Removes commands first, then cleans up subscribers, then unadvises selection events
        // using the cookie held by ScriptHandler.
        this.CommandHandler.Factory.DeleteAll();

        foreach (var eventSink in subscribers)
        {
            eventSink.Cleanup();
        }

        var selSink = ShellHelper.VsMonitorSelection;
        selSink.UnadviseSelectionEvents(this.ScriptHandler.AdviseCookie);
    }

    public virtual void OnStartupComplete(ref System.Array custom) { }

    #endregion

    #region IDTCommandTarget
    public void Exec(
        string CmdName,
        vsCommandExecOption ExecuteOption,
        ref object VariantIn,
        ref object VariantOut,
        ref bool Handled)
    {
        try
        {
            if (this.CommandHandler == null)
            {
                return;
            }

            // Handled reports whether the factory recognized and ran CmdName; when CommandHandler
            // is null, Handled keeps the value the caller passed in.
            Handled = this.CommandHandler.Factory.TryInvoke(CmdName);
        }
        catch (Exception ex)
        {
            // Any exception from a command is shown in a modal error report instead of propagating
            // back into the host.
            using (var f = new ErrorReportForm(ex))
            {
                f.ShowDialog();
            }
        }
    }

    public void QueryStatus(
        string CmdName,
        vsCommandStatusTextWanted NeededText,
        ref vsCommandStatus StatusOption,
        ref object CommandText)
    {
        if (this.CommandHandler == null)
        {
            return;
        }

        // Leaves StatusOption unchanged when CommandHandler is null.
        StatusOption = this.CommandHandler.Factory.GetStatus(CmdName);
    }

    /// <summary>
    /// Uses the GUIDs of the two types as the service and interface identifiers.
    /// </summary>
    public T GetServiceByType<T>(Type serviceType, Type interfaceType)
        where T : class
    {
        return GetService<T>(serviceType.GUID, interfaceType.GUID);
    }

    public T GetService<T>(Guid serviceGuid, Guid interfaceGuid)
        where T : class
    {
        // Treats the DTE object as an OLE service provider and asks it for the interface by GUID;
        // the HRESULT is not inspected, only the returned pointer.
        var service = (Microsoft.VisualStudio.OLE.Interop.IServiceProvider)dte;

        IntPtr objPtr = IntPtr.Zero;
        int hr = service.QueryService(
            ref serviceGuid,
            ref interfaceGuid,
            out objPtr
            );

        if (objPtr != IntPtr.Zero)
        {
            try
            {
                // The runtime wrapper holds its own reference, so the raw pointer from
                // QueryService is released in finally whether or not the cast to T succeeds.
                return Marshal.GetObjectForIUnknown(objPtr) as T;
            }
            finally
            {
                Marshal.Release(objPtr);
            }
        }

        // Returned when no pointer came back; a non-null pointer whose object isn't a T also
        // yields null through the as cast.
        return null;
    }
    #endregion
}
