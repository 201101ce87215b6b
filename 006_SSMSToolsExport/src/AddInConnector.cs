using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using EnvDtExt = Extensibility.IDTExtensibility2;

/// <summary>
/// The object for implementing an Add-in.
/// </summary>
/// <seealso class='IDTExtensibility2' />
[ComVisible(true)]
public class AddInConnector : EnvDtExt, IDTCommandTarget
{
    #region Fields

    /// <summary>
    /// The DTE2 instance.
    /// </summary>
    protected DTE2 Dte;

    /// <summary>
    /// The add-in instance.
    /// </summary>
    protected AddIn AddInInstance;

    private DateTime startTime;
    private ObjectExplorerIntegration toolbars;
    private ServiceConsumer menus;
    private SelectionEventsListener selectionEvents;
    private TextManagerEventSink documentEvents;
    private ViewRegistry logWriter;
    private ScriptWindowManager statusBar;
    private CommandBarSet commandBridge;
    private CommandSubscriber windowManager;
    private ServerScriptCache commandRouter;
    private TabLocator helpLauncher;
    private EditorEventBinder serviceCache;
    private Microsoft.VisualStudio.Shell.Package shellPackage;

    /// <summary>
    /// List of registered settings hooks.
    /// </summary>
    protected List<SettingsSerializerBase> hooks = new List<SettingsSerializerBase>();

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="AddInConnector"/> class.
    /// </summary>
    protected AddInConnector()
    {
        this.StartTime = DateTime.Now;
    }

    /// <summary>
    /// Reads the product version of the host application.
    /// </summary>
    protected void LoadVersion()
    {
        AppHelpers.ProductVersion = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(Dte.FullName).ProductVersion);
    }

    /// <summary>
    /// Sets up logging and creates the integration parts of the add-in.
    /// </summary>
    /// <param name="useCommandBars">Option passed to the command bar set.</param>
    /// <param name="dataFolder">Folder value stored for the rest of the add-in.</param>
    /// <param name="traceEnabled">Whether tracing is enabled.</param>
    /// <param name="logFileName">Log file used by the trace listener.</param>
    protected void Initialize(bool useCommandBars, string dataFolder, bool traceEnabled, string logFileName)
    {
        TraceLogger.AddFileListener(AppHelpers.ProductVersion.ToString(2), logFileName);
        TraceLogger.SetEnabled(traceEnabled);

        AppHelpers.AvailableServers = this.CreateEnvironmentTable();
        AppHelpers.StatusText = dataFolder;
        AppHelpers.UiContext = System.Threading.SynchronizationContext.Current;

        int mainWindowHash = this.Dte.MainWindow.GetHashCode();
        AppHelpers.DefaultText = mainWindowHash.ToString();

        this.Toolbars = new ObjectExplorerIntegration(this);
        this.SelectionEvents = new SelectionEventsListener(this);
        this.StatusBar = new ScriptWindowManager(this);
        this.CommandBridge = new CommandBarSet(this, useCommandBars);
        this.WindowManager = new CommandSubscriber(this);
        this.DocumentEvents = new TextManagerEventSink(this);
        this.LogWriter = new ViewRegistry(this);
        this.HelpLauncher = new TabLocator(this);
        this.CommandRouter = new ServerScriptCache(this);
        this.ServiceCache = new EditorEventBinder(this);
        this.Menus = new ServiceConsumer(this);
    }

    /// <summary>
    /// Gets the DTE2 instance.
    /// </summary>
    public DTE2 Dte2
    {
        get { return Dte; }
    }

    /// <summary>
    /// Gets the add-in instance.
    /// </summary>
    public AddIn AddInInstance2
    {
        get { return AddInInstance; }
    }

    /// <summary>
    /// Gets the list of registered settings hooks.
    /// </summary>
    public IEnumerable<SettingsSerializerBase> Hooks
    {
        get { return hooks; }
    }

    /// <summary>
    /// Gets the date and time when VS was connected to add-in.
    /// </summary>
    public DateTime StartTime
    {
        get { return startTime; }
        private set { startTime = value; }
    }

    /// <summary>
    /// Gets the object explorer integration.
    /// </summary>
    public ObjectExplorerIntegration Toolbars
    {
        get { return toolbars; }
        private set { toolbars = value; }
    }

    /// <summary>
    /// Gets the service consumer.
    /// </summary>
    public ServiceConsumer Menus
    {
        get { return menus; }
        private set { menus = value; }
    }

    /// <summary>
    /// Gets the selection events listener.
    /// </summary>
    public SelectionEventsListener SelectionEvents
    {
        get { return selectionEvents; }
        private set { selectionEvents = value; }
    }

    /// <summary>
    /// Gets the text manager event sink.
    /// </summary>
    public TextManagerEventSink DocumentEvents
    {
        get { return documentEvents; }
        private set { documentEvents = value; }
    }

    /// <summary>
    /// Gets the log writer.
    /// </summary>
    public ViewRegistry LogWriter
    {
        get { return this.logWriter; }
        private set { this.logWriter = value; }
    }

    /// <summary>
    /// Gets the script window manager.
    /// </summary>
    public ScriptWindowManager StatusBar
    {
        get { return this.statusBar; }
        private set { this.statusBar = value; }
    }

    /// <summary>
    /// Gets the command bar set.
    /// </summary>
    public CommandBarSet CommandBridge
    {
        get { return this.commandBridge; }
        private set { this.commandBridge = value; }
    }

    /// <summary>
    /// Gets the command subscriber.
    /// </summary>
    public CommandSubscriber WindowManager
    {
        get { return this.windowManager; }
        private set { this.windowManager = value; }
    }

    /// <summary>
    /// Gets the server script cache.
    /// </summary>
    public ServerScriptCache CommandRouter
    {
        get { return this.commandRouter; }
        private set { this.commandRouter = value; }
    }

    /// <summary>
    /// Gets the help launcher.
    /// </summary>
    public TabLocator HelpLauncher
    {
        get { return helpLauncher; }
        private set { helpLauncher = value; }
    }

    /// <summary>
    /// Gets the editor event binder.
    /// </summary>
    public EditorEventBinder ServiceCache
    {
        get { return this.serviceCache; }
        private set { this.serviceCache = value; }
    }

    /// <summary>
    /// Creates data table describing the host environment.
    /// </summary>
    /// <returns>Environment information.</returns>
    private DataTable CreateEnvironmentTable()
    {
        DataTable table = new DataTable("environment");

        table.Columns.Add("category", typeof(string));
        table.Columns.Add("property", typeof(string));
        table.Columns.Add("value", typeof(string));

        DataRowCollection versionRows = table.Rows;
        object[] versionRow = new object[3];
        versionRow[0] = "Host";
        versionRow[1] = "Version";
        versionRow[2] = AppHelpers.ProductVersion;
        versionRows.Add(versionRow);

        DataRowCollection localeRows = table.Rows;
        object[] localeRow = new object[3];
        localeRow[0] = "Host";
        localeRow[1] = "Locale";
        localeRow[2] = this.Dte2.LocaleID;
        localeRows.Add(localeRow);

        try
        {
            string addInNames = "";

            foreach (AddIn addIn in this.Dte2.AddIns)
            {
                addInNames = addInNames + addIn.Name + ":";
            }

            DataRowCollection addInRows = table.Rows;
            object[] addInRow = new object[3];
            addInRow[0] = "Host";
            addInRow[1] = "Add-ins";
            addInRow[2] = addInNames;
            addInRows.Add(addInRow);
        }
        catch
        {
            // No need to log errors
        }

        DataRowCollection osRows = table.Rows;
        object[] osRow = new object[3];
        osRow[0] = "Host";
        osRow[1] = "OS";
        osRow[2] = Environment.OSVersion.VersionString;
        osRows.Add(osRow);

        DataRowCollection runtimeRows = table.Rows;
        object[] runtimeRow = new object[3];
        runtimeRow[0] = "Host";
        runtimeRow[1] = ".NET";
        runtimeRow[2] = Environment.Version.ToString(4);
        runtimeRows.Add(runtimeRow);

        DataRowCollection processorRows = table.Rows;
        object[] processorRow = new object[3];
        processorRow[0] = "Host";
        processorRow[1] = "Processors";
        processorRow[2] = Environment.ProcessorCount;
        processorRows.Add(processorRow);

        return table;
    }

    #region IDTExtensibility2 implementation

    /// <summary>
    /// Called when assemblies were updated.
    /// </summary>
    /// <param name="custom">Array of host specific parameters.</param>
    public virtual void OnAddInsUpdate(ref Array custom)
    {
    }

    /// <summary>
    /// Called when the start of shutdown procedure is emitted.
    /// </summary>
    /// <param name="custom">Array of host specific parameters.</param>
    public virtual void OnBeginShutdown(ref Array custom)
    {
    }

    /// <summary>
    /// Implements the OnConnection method of the IDTExtensibility2 interface.
    /// Receives notification that the Add-in is being loaded.
    /// </summary>
    /// <param name="app">Root object of the host application.</param>
    /// <param name="connectMode">Describes how the Add-in is being loaded.</param>
    /// <param name="addInInst">Object representing this Add-in.</param>
    /// <param name="custom">Host specific parameters.</param>
    public virtual void OnConnection(object app, ext_ConnectMode connectMode, object addInInst, ref Array custom)
    {
    }

    /// <summary>
    /// Implements the OnDisconnection method of the IDTExtensibility2 interface.
    /// Receives notification that the Add-in is being unloaded.
    /// </summary>
    /// <param name="disconnectMode">Describes how the Add-in is being unloaded.</param>
    /// <param name="custom">Host specific parameters.</param>
    public virtual void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
    {
        if (disconnectMode == ext_DisconnectMode.ext_dm_HostShutdown || disconnectMode == ext_DisconnectMode.ext_dm_UserClosed)
        {
            if (this.CommandBridge == null)
            {
                return;
            }

            this.CommandBridge.Factory.DisposeCommands();
            foreach (SettingsSerializerBase hook in hooks)
            {
                hook.Finish();
            }

            VsServices.MonitorSelection.UnadviseSelectionEvents(this.SelectionEvents.AdviseCookie);
        }
    }

    /// <summary>
    /// Implements the OnStartupComplete method of the IDTExtensibility2 interface.
    /// Receives notification that the host application has completed loading.
    /// </summary>
    /// <param name="custom">Host specific parameters.</param>
    public virtual void OnStartupComplete(ref Array custom)
    {
    }
    #endregion

    #region IDTCommandTarget implementation.

    /// <summary>
    /// Implements the Exec method of the IDTCommandTarget interface.
    /// Receives notification when the command has been invoked.
    /// </summary>
    /// <param name="commandName">Command name.</param>
    /// <param name="sVsCommandExecOption">Option.</param>
    /// <param name="pvaIn">Input argument.</param>
    /// <param name="pvaOut">Output argument.</param>
    /// <param name="handled"><c>True</c> if the command execution completed normally.</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Simplified error processing")]
    public void Exec(string commandName, vsCommandExecOption sVsCommandExecOption, ref object pvaIn, ref object pvaOut, ref bool handled)
    {
        try
        {
            if (CommandBridge == null)
            {
                // We get exec probably after add-in was unloaded. No need to show error in this case.
                return;
            }

            handled = CommandBridge.Factory.TryInvoke(commandName);
        }
        catch (Exception e)
        {
            using (ErrorReportForm dialog = new ErrorReportForm(e))
            {
                dialog.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Implements the QueryStatus method of the IDTCommandTarget interface.
    /// Determines whether the command is supported and what its status should be.
    /// </summary>
    /// <param name="commandName">Name of the command to determine the status for.</param>
    /// <param name="sVsCommandStatusTextWanted">Indicates whether the name or the status text of the command is wanted.</param>
    /// <param name="pvsCmdStatus">Command status.</param>
    /// <param name="pvsCmdStatusText">Command text, null if not needed.</param>
    public void QueryStatus(string commandName, vsCommandStatusTextWanted sVsCommandStatusTextWanted, ref vsCommandStatus pvsCmdStatus, ref object pvsCmdStatusText)
    {
        if (CommandBridge == null)
        {
            // We get the query probably after add-in was unloaded. No need to show error in this case.
            return;
        }

        pvsCmdStatus = CommandBridge.Factory.QueryStatus(commandName);
    }

    #endregion

    /// <summary>
    /// Provides access to the VS services which are registered as a no CLR type.
    /// </summary>
    /// <typeparam name="T">Type of interface to retrieve.</typeparam>
    /// <param name="type1">The type of service to retrieve.</param>
    /// <param name="type2">The type of interface to retrieve.</param>
    /// <returns>
    /// An instance of object implementing the interface.
    /// </returns>
    public T GetService2<T>(Type type1, Type type2) where T : class
    {
        return this.QueryService2<T>(type1.GUID, type2.GUID);
    }

    /// <summary>
    /// Provides access to the VS services which are registered as a no CLR type.
    /// </summary>
    /// <typeparam name="T">Type of interface to retrieve.</typeparam>
    /// <param name="serviceGuid">The type of service to retrieve.</param>
    /// <param name="interfaceGuid">The type of interface to retrieve.</param>
    /// <returns>
    /// An instance of object implementing the interface.
    /// </returns>
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Should be released on caller's side")]
    public T QueryService2<T>(Guid serviceGuid, Guid interfaceGuid) where T : class
    {
        IntPtr obj;

        ((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)Dte).QueryService(ref serviceGuid, ref interfaceGuid, out obj);

        if (obj != IntPtr.Zero)
        {
            try
            {
                return Marshal.GetObjectForIUnknown(obj) as T;
            }
            finally
            {
                Marshal.Release(obj);
            }
        }

        return default(T);
    }

    /// <summary>
    /// Gets or sets package.
    /// </summary>
    public Microsoft.VisualStudio.Shell.Package ShellPackage
    {
        get { return this.shellPackage; }

        set { this.shellPackage = value; }
    }

    /// <summary>
    /// Gets service.
    /// </summary>
    /// <typeparam name="T">Service object type.</typeparam>
    /// <param name="type">Service type.</param>
    /// <returns>Service object.</returns>
    public T GetManagedService<T>(Type type) where T : class
    {
        return ((System.IServiceProvider)this.ShellPackage).GetService(type) as T;
    }

    /// <summary>
    /// Determines whether we are running SQL 2016.
    /// </summary>
    /// <returns>true if we are running SQL 2016.</returns>
    protected bool IsMajorVersion()
    {
        return AppHelpers.ProductVersion.Major.ToString("D2") == "13";
    }
}
