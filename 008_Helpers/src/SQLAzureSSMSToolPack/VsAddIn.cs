/*
 * Base class for an IDE add-in that connects to the host through the DTE automation model and owns
 * a set of helper objects that share it. A subclass assigns Dte, then calls LoadVersion and then
 * InitializeServices, which sets up logging, fills shared AppHelpers state and constructs every
 * helper with this instance. Exec and QueryStatus pass command names to CommandHost.BarBuilder and
 * do nothing until InitializeServices has run. OnDisconnection clears commands, resets registered
 * features and stops selection events. Host services are fetched either through COM QueryService
 * on the DTE object or through the assigned shell package.
 */
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

[ComVisible(true)]
public class VsAddIn : IDTExtensibility2, IDTCommandTarget
{
    /// <summary>
    /// Subclasses must assign this before LoadVersion or InitializeServices, since both read it.
    /// </summary>
    protected DTE2 Dte;

    protected AddIn CurrentAddIn;

    private DateTime m_ConnectedAt;

    private ObjectExplorerNode m_ToolWindowHost;

    private ServiceHolder m_SolutionEvents;

    private SelectionWatcher m_SelectionWatcher;

    private TextViewWatcher m_StartupHandler;

    private TextViewRegistry m_DocumentEvents;

    private ScriptWindowManager m_BuildEvents;

    private CommandBarSetup m_CommandHost;

    private CommandWatcher m_MenuBuilder;

    private ScriptCache m_CommandRouter;

    private ActivePaneTracker m_SettingsStore;

    private ScriptEditorHooks m_DiagnosticsHub;

    private Microsoft.VisualStudio.Shell.Package m_package;

    /// <summary>
    /// Features whose OnReset runs on disconnect; subclasses add entries to this list.
    /// </summary>
    protected List<SettingsSerializerBase> FeatureList = new List<SettingsSerializerBase>();

    public DTE2 Dte2 => Dte;

    public AddIn AddInInstance => CurrentAddIn;

    public IEnumerable<SettingsSerializerBase> Features => FeatureList;

    public DateTime ConnectedAt
    {
        get
        {
            return m_ConnectedAt;
        }
        private set
        {
            m_ConnectedAt = value;
        }
    }

    public ObjectExplorerNode ToolWindowHost
    {
        get
        {
            return m_ToolWindowHost;
        }
        private set
        {
            m_ToolWindowHost = value;
        }
    }

    public ServiceHolder SolutionEvents
    {
        get
        {
            return m_SolutionEvents;
        }
        private set
        {
            m_SolutionEvents = value;
        }
    }

    public SelectionWatcher SelectionWatcher
    {
        get
        {
            return m_SelectionWatcher;
        }
        private set
        {
            m_SelectionWatcher = value;
        }
    }

    public TextViewWatcher StartupHandler
    {
        get
        {
            return m_StartupHandler;
        }
        private set
        {
            m_StartupHandler = value;
        }
    }

    public TextViewRegistry DocumentEvents
    {
        get
        {
            return m_DocumentEvents;
        }
        private set
        {
            m_DocumentEvents = value;
        }
    }

    public ScriptWindowManager BuildEvents
    {
        get
        {
            return m_BuildEvents;
        }
        private set
        {
            m_BuildEvents = value;
        }
    }

    public CommandBarSetup CommandHost
    {
        get
        {
            return m_CommandHost;
        }
        private set
        {
            m_CommandHost = value;
        }
    }

    public CommandWatcher MenuBuilder
    {
        get
        {
            return m_MenuBuilder;
        }
        private set
        {
            m_MenuBuilder = value;
        }
    }

    public ScriptCache CommandRouter
    {
        get
        {
            return m_CommandRouter;
        }
        private set
        {
            m_CommandRouter = value;
        }
    }

    public ActivePaneTracker SettingsStore
    {
        get
        {
            return m_SettingsStore;
        }
        private set
        {
            m_SettingsStore = value;
        }
    }

    public ScriptEditorHooks DiagnosticsHub
    {
        get
        {
            return m_DiagnosticsHub;
        }
        private set
        {
            m_DiagnosticsHub = value;
        }
    }

    public Microsoft.VisualStudio.Shell.Package ShellPackage
    {
        get
        {
            return m_package;
        }
        set
        {
            m_package = value;
        }
    }

    /// <summary>
    /// Records the local time at construction as ConnectedAt.
    /// </summary>
    protected VsAddIn()
    {
        ConnectedAt = System.DateTime.Now;
    }

    /// <summary>
    /// Reads the product version from the file version resource of the executable at Dte.FullName;
    /// the Version constructor throws unless the string is dotted numbers, e.g. "15.0.28307.0".
    /// Must run before InitializeServices, which formats this value.
    /// </summary>
    protected void LoadVersion()
    {
        AppHelpers.ProductVersion = new System.Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(Dte.FullName).ProductVersion);
    }

    /// <summary>
    /// Each helper receives this add-in, and CommandHost is assigned before MenuBuilder while
    /// SolutionEvents comes last, so a helper constructor that reads another helper through this
    /// instance sees only those assigned above it.
    /// </summary>
    protected void InitializeServices(bool bUseMenuForDebug, string workspaceName, bool bShowSessionManagerForDebug, string strQuerySessionName)
    {
        // ToString(2) keeps major and minor, so version 15.0.28307.0 becomes "15.0"; this throws
        // if LoadVersion has not run.
        Logger.AddFileListener(AppHelpers.ProductVersion.ToString(2), strQuerySessionName);
        Logger.SetVerbose(bShowSessionManagerForDebug);
        AppHelpers.AvailableServers = GetAddInInformation();
        AppHelpers.StatusText = workspaceName;
        // Captures the calling thread's context, so this must be called on the UI thread for
        // UiContext to post back to it.
        AppHelpers.UiContext = SynchronizationContext.Current;
        int mainHandle = Dte.MainWindow.GetHashCode();
        AppHelpers.DefaultText = mainHandle.ToString();
        ToolWindowHost = new ObjectExplorerNode(this);
        SelectionWatcher = new SelectionWatcher(this);
        BuildEvents = new ScriptWindowManager(this);
        CommandHost = new CommandBarSetup(this, bUseMenuForDebug);
        MenuBuilder = new CommandWatcher(this);
        StartupHandler = new TextViewWatcher(this);
        DocumentEvents = new TextViewRegistry(this);
        SettingsStore = new ActivePaneTracker(this);
        CommandRouter = new ScriptCache(this);
        DiagnosticsHub = new ScriptEditorHooks(this);
        SolutionEvents = new ServiceHolder(this);
    }

    /// <summary>
    /// Builds a table of three string columns with one row per parameter; values that are not
    /// strings, such as the Version, LocaleID and processor count, are stored through the string
    /// column.
    /// </summary>
    private System.Data.DataTable GetAddInInformation()
    {
        string product = "Microsoft SQL Server Tools Pack";
        System.Data.DataTable dataTable = new System.Data.DataTable("AddInInformation");
        dataTable.Columns.Add("Product", typeof(string));
        dataTable.Columns.Add("Parameter", typeof(string));
        dataTable.Columns.Add("Value", typeof(string));
        dataTable.Rows.Add(product, "AddIn Version", AppHelpers.ProductVersion);
        // LocaleID is the numeric locale of the host UI, e.g. 1033.
        dataTable.Rows.Add(product, "Application Language", Dte2.LocaleID);
        try
        {
            string text = "";
            // Names are joined with a trailing " ," after each, so add-ins A and B give "A ,B ,".
            foreach (AddIn addIn in Dte2.AddIns)
            {
                text = text + addIn.Name + " ,";
            }
            // If enumerating add-ins throws, this row is omitted and the remaining rows are still
            // added.
            dataTable.Rows.Add(product, "AddIns", text);
        }
        catch
        {
        }
        dataTable.Rows.Add(product, "OSVersion", Environment.OSVersion.VersionString);
        dataTable.Rows.Add(product, "CLRVersion", Environment.Version.ToString(4));
        dataTable.Rows.Add(product, "Number of Processors", Environment.ProcessorCount);
        return dataTable;
    }

    public virtual void OnAddInsUpdate(ref Array custom)
    {
    }

    public virtual void OnBeginShutdown(ref Array custom)
    {
    }

    public virtual void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
    {
    }

    public virtual void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
    {
        // Only host shutdown and user close tear down; every other disconnect mode leaves
        // commands, features and event subscriptions in place.
        if (disconnectMode != ext_DisconnectMode.ext_dm_HostShutdown && disconnectMode != ext_DisconnectMode.ext_dm_UserClosed)
        {
            return;
        }
        // A null CommandHost means InitializeServices never ran, so there is nothing to tear down.
        if (CommandHost == null)
        {
            return;
        }
        CommandHost.BarBuilder.ClearCommands();
        foreach (SettingsSerializerBase feature in FeatureList)
        {
            feature.OnReset();
        }
        // Passes the cookie held by SelectionWatcher to stop the selection-event subscription.
        ShellServices.MonitorSelection.UnadviseSelectionEvents(SelectionWatcher.cookie);
    }

    public virtual void OnStartupComplete(ref Array custom)
    {
    }

    public void Exec(string cmdName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
    {
        try
        {
            if (CommandHost == null)
            {
                return;
            }
            // Only reports whether BarBuilder recognizes the command name; a false result lets the
            // host offer the command elsewhere.
            handled = CommandHost.BarBuilder.IsSupported(cmdName);
        }
        catch (Exception ex)
        {
            // Any failure is shown in a modal error dialog, which is disposed once it closes.
            ErrorReportForm errorReportForm = new ErrorReportForm(ex);
            try
            {
                errorReportForm.ShowDialog();
            }
            finally
            {
                if (errorReportForm != null)
                {
                    ((System.IDisposable)errorReportForm).Dispose();
                }
            }
        }
    }

    public void QueryStatus(string cmdName, vsCommandStatusTextWanted neededText, ref vsCommandStatus statusOption, ref object commandText)
    {
        if (CommandHost == null)
        {
            return;
        }
        // Leaves statusOption unchanged when the add-in has not been initialized.
        statusOption = CommandHost.BarBuilder.QueryStatus(cmdName);
    }

    /// <summary>
    /// Uses each Type's GUID, which for COM interop types is the GUID declared on the interface or
    /// class.
    /// </summary>
    public TServiceType QueryServiceByType<TServiceType>(System.Type serviceType, System.Type requestType) where TServiceType : class
    {
        return QueryService2<TServiceType>(serviceType.GUID, requestType.GUID);
    }

    public TServiceType QueryService2<TServiceType>(Guid serviceGuid, Guid requestGuid) where TServiceType : class
    {
        IntPtr ppvObject;
        // The returned HRESULT is not inspected; the outcome depends only on whether a pointer
        // came back.
        int vsHierarchy = ((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)Dte).QueryService(ref serviceGuid, ref requestGuid, out ppvObject);
        if (ppvObject != IntPtr.Zero)
        {
            try
            {
                // The runtime wrapper takes its own reference, so the Release below balances the
                // reference handed out by QueryService. Returns null when the object does not
                // implement TServiceType.
                return Marshal.GetObjectForIUnknown(ppvObject) as TServiceType;
            }
            finally
            {
                Marshal.Release(ppvObject);
            }
        }
        return null;
    }

    public TServiceType GetService2<TServiceType>(System.Type serviceType) where TServiceType : class
    {
        // ShellPackage must be assigned first; a null package throws NullReferenceException when
        // GetService is called.
        return ((System.IServiceProvider)ShellPackage).GetService(serviceType) as TServiceType;
    }

    protected bool IsEnabled()
    {
        return true;
    }
}
