/*
 * Base class for an add-in that plugs into a Visual Studio-style host through the DTE automation
 * model and routes the host's command calls to a menu component. The host reference must be in
 * HostDte before LoadVersion runs, and LoadVersion must run before InitializeServices, because
 * InitializeServices reads AppUtilities.AppVersion. InitializeServices then builds every helper
 * component, handing each one this instance. On host shutdown or user close, the created commands
 * are disposed, each module is cleaned up and selection events are unadvised. Host services can be
 * fetched by GUID through COM QueryService or through the managed ServicePackage.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Extensibility;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Shell;
using System.Threading;
using System.Diagnostics;

[ComVisible(true)]
public class VisualStudioAddIn : IDTExtensibility2, IDTCommandTarget
{
	/// <summary>
	/// Null until assigned from outside this class; LoadVersion, InitializeServices,
	/// GatherEnvironmentMemory and QueryServiceByGuid all dereference it.
	/// </summary>
	protected DTE2 HostDte;
	protected AddIn AddInInstance;
	/// <summary>
	/// Modules are cleaned up in list order on disconnection.
	/// </summary>
	protected List<SettingsSerializerBase> Modules = new List<SettingsSerializerBase>();

	private DateTime _initTime;
	private ExplorerTreeBridge _toolbar;
	private HostBinding _appEvents;
	private SelectionWatcher _selectionEvents;
	private TextViewEventSource _optionsPage;
	private ViewRegistry _projectEvents;
	private SqlScriptWindowManager _solutionEvents;
	private MenuBuilder _commandRouter;
	private CommandWatcher _explorerHandler;
	private IntelliSenseCache _commandSet;
	private TabLocator _documentEvents;
	private ScriptEditorHooks _windowEvents;
	private Package _extensibilityPackage;

	protected VisualStudioAddIn()
	{
		ConnectedAt = DateTime.Now;
	}

	/// <summary>
	/// DTE FullName is the path of the host executable, so the version comes from that file's
	/// product version. A missing or unparseable product version makes the Version constructor
	/// throw.
	/// </summary>
	protected void LoadVersion()
	{
		AppUtilities.AppVersion = new Version(FileVersionInfo.GetVersionInfo(HostDte.FullName).ProductVersion);
	}

	protected void InitializeServices(bool suppressError, string userMessage, bool showDebugException, string stage)
	{
		DiagnosticsLog.StartFileTracing(AppUtilities.AppVersion.ToString(2), stage);

		DiagnosticsLog.SetEnabled(showDebugException);
		AppUtilities.ServerTable = GatherEnvironmentMemory();
		AppUtilities.StatusText = userMessage;
		// Captures the calling thread's context and stores null if that thread has none, so this
		// must be called on the thread whose context later work should post back to.
		AppUtilities.UiContext = SynchronizationContext.Current;
		// The label is the hash code of the main window wrapper object, not a stable identifier.
		AppUtilities.Label = HostDte.MainWindow.GetHashCode().ToString();
		Toolbar = new ExplorerTreeBridge(this);
		SelectionEvents = new SelectionWatcher(this);
		SolutionEvents = new SqlScriptWindowManager(this);
		CommandRouter = new MenuBuilder(this, suppressError);
		ExplorerHandler = new CommandWatcher(this);
		OptionsPage = new TextViewEventSource(this);
		ProjectEvents = new ViewRegistry(this);
		DocumentEvents = new TabLocator(this);
		CommandSet = new IntelliSenseCache(this);
		WindowEvents = new ScriptEditorHooks(this);
		// AppEvents is created last, after every other component already exists.
		AppEvents = new HostBinding(this);
	}

	public DTE2 Dte
	{
		get { return HostDte; }
	}

	public AddIn AddIn
	{
		get { return AddInInstance; }
	}

	public IEnumerable<SettingsSerializerBase> ModuleItems => Modules;

	public DateTime ConnectedAt
	{
		get { return _initTime; }
		private set { _initTime = value; }
	}

	public ExplorerTreeBridge Toolbar
	{
		get { return _toolbar; }
		private set { _toolbar = value; }
	}

	public HostBinding AppEvents
	{
		get { return _appEvents; }
		private set { _appEvents = value; }
	}

	public SelectionWatcher SelectionEvents
	{
		get { return _selectionEvents; }
		private set { _selectionEvents = value; }
	}

	public TextViewEventSource OptionsPage
	{
		get { return _optionsPage; }
		private set { _optionsPage = value; }
	}

	public ViewRegistry ProjectEvents
	{
		get { return _projectEvents; }
		private set { _projectEvents = value; }
	}

	public SqlScriptWindowManager SolutionEvents
	{
		get
		{
			return _solutionEvents;
		}
		private set
		{
			_solutionEvents = value;
		}
	}

	public MenuBuilder CommandRouter
	{
		get
		{
			return _commandRouter;
		}
		private set
		{
			_commandRouter = value;
		}
	}

	public CommandWatcher ExplorerHandler
	{
		get
		{
			return _explorerHandler;
		}
		private set
		{
			_explorerHandler = value;
		}
	}

	public IntelliSenseCache CommandSet
	{
		get
		{
			return _commandSet;
		}
		private set
		{
			_commandSet = value;
		}
	}

	public TabLocator DocumentEvents
	{
		get
		{
			return _documentEvents;
		}
		private set
		{
			_documentEvents = value;
		}
	}

	public ScriptEditorHooks WindowEvents
	{
		get
		{
			return _windowEvents;
		}
		private set
		{
			_windowEvents = value;
		}
	}

	/// <summary>
	/// Every row shares the same first-column value, and rows are added in a fixed order. The
	/// add-in row is the only step guarded, so a failure while enumerating add-ins drops just that
	/// row.
	/// </summary>
	private DataTable GatherEnvironmentMemory()
	{
		DataTable t = new DataTable(StringConstants.fe(30101));
		t.Columns.Add(StringConstants.fe(30131), typeof(string));
		t.Columns.Add(StringConstants.fe(30285), typeof(string));
		t.Columns.Add(StringConstants.fe(30283), typeof(string));
		t.Rows.Add(StringConstants.fe(30112), StringConstants.fe(30118), AppUtilities.AppVersion);
		t.Rows.Add(StringConstants.fe(30112), StringConstants.fe(30278), Dte.LocaleID);
		try
		{
			string addIns = "";
			// The separator is appended after each name, so add-ins A and B give A, separator, B,
			// separator, and no add-ins gives an empty string.
			foreach (AddIn addIn in Dte.AddIns) addIns += addIn.Name + StringConstants.fe(30290);
			t.Rows.Add(StringConstants.fe(30112), StringConstants.fe(30289), addIns);
		}
		catch
		{
		}
		t.Rows.Add(StringConstants.fe(30112), StringConstants.fe(30317), Environment.OSVersion.VersionString);
		t.Rows.Add(StringConstants.fe(30112), StringConstants.fe(30333), Environment.Version.ToString(IntConstants.fi(12)));
		t.Rows.Add(StringConstants.fe(30112), StringConstants.fe(30234), Environment.ProcessorCount);
		return t;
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

	public virtual void OnDisconnection(ext_DisconnectMode removeMode, ref Array custom)
	{
		// Only host shutdown and user close trigger cleanup; the other disconnect modes do
		// nothing.
		switch (removeMode)
		{
			case ext_DisconnectMode.ext_dm_HostShutdown:
			case ext_DisconnectMode.ext_dm_UserClosed:
				// A null router means InitializeServices never ran, so there is nothing to dispose
				// or unadvise.
				if (CommandRouter == null)
					return;
				CommandRouter.CommandBarFactory.DisposeCommands();
				foreach (SettingsSerializerBase module in Modules)
				{
					module.Cleanup();
				}
				// Uses the cookie kept by the selection watcher, which must still be valid here.
				ServiceLocator.MonitorSelection.UnadviseSelectionEvents(SelectionEvents.adviseCookie);
				break;
			default:
				break;
		}
	}

	public virtual void OnStartupComplete(ref Array custom)
	{
	}

	public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
	{
		try
		{
			// Handled stays as the host passed it when the router is not built yet.
			if (CommandRouter == null) return;
			Handled = CommandRouter.CommandBarFactory.TryInvoke(CmdName);
		}
		catch (Exception exception)
		{
			// Any command failure is shown in a modal error dialog instead of reaching the host.
			using (ErrorReportForm loggerWindow = new ErrorReportForm(exception))
			{
				loggerWindow.ShowDialog();
			}
		}
	}

	public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
	{
		if (CommandRouter == null) return;
		// NeededText and CommandText are ignored; only the status flags are set.
		StatusOption = CommandRouter.CommandBarFactory.QueryStatus(CmdName);
	}

	/// <summary>
	/// Get global service implementing the TInterface interface
	/// </summary>
	public TInterface GetService2<TInterface>(Type serviceType, Type interfaceType)
		where TInterface : class
	{
		// Uses the GUID attributes of the two types as the service and interface IDs.
		return QueryServiceByGuid<TInterface>(serviceType.GUID, interfaceType.GUID);
	}

	/// <summary>
	/// Get global service implementing the TInterface interface
	/// </summary>
	public TInterface QueryServiceByGuid<TInterface>(Guid clsidService, Guid riidService)
		where TInterface : class
	{
		IntPtr pUnknown;
		// The HRESULT is not checked; success is judged only by whether a pointer came back.
		int hr = ((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)HostDte).QueryService(ref clsidService, ref riidService, out pUnknown);
		if (pUnknown != IntPtr.Zero)
		{
			try
			{
				// Yields null if the object does not implement TInterface.
				return Marshal.GetObjectForIUnknown(pUnknown) as TInterface;
			}
			finally
			{
				// Releases the raw reference from QueryService after wrapping, because the runtime
				// wrapper holds its own reference.
				Marshal.Release(pUnknown);
			}
		}
		return null;
	}

	public Package ServicePackage
	{
		get { return _extensibilityPackage; }
		set { _extensibilityPackage = value; }
	}

	public TInterface GetManagedService<TInterface>(Type serviceType)
		where TInterface : class
	{
		// A null ServicePackage makes this call throw, and a service that is not a TInterface
		// gives null.
		return ((System.IServiceProvider)ServicePackage).GetService(serviceType) as TInterface;
	}

	protected bool IsMajorVersionOne()
	{
		// Formats the major number with a constant format string and compares text; AppVersion
		// must already be loaded by LoadVersion.
		return AppUtilities.AppVersion.Major.ToString(StringConstants.fe(30250)) == StringConstants.fe(30248);
	}
}
