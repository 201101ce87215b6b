using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The host of this part's features inside the add-in: created by the add-in at connection, it creates every
/// feature, hands each the host, builds their menus, subscribes their command events and background work, and runs
/// their commands (IDTCommandTarget: QueryStatus owns them, Exec runs their click handlers). The features reach
/// the host's menus, windows, results and connection through the members below, under the names they use.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class C10Host : IDTCommandTarget
{
	private readonly Dictionary<string, Binding> bindings = new Dictionary<string, Binding>(StringComparer.OrdinalIgnoreCase);

	private readonly List<CommandEvents> commandEvents = new List<CommandEvents>();

	private readonly MenuSet menus;

	private static readonly System.Threading.AsyncLocal<C10Host> current = new System.Threading.AsyncLocal<C10Host>();

	private static C10Host last;

	public C10Host(DTE2 dte, AddIn addIn)
	{
		current.Value = this;
		last = this;
		this.Dte = dte;
		this.AddInInstance = addIn;
		this.menus = new MenuSet(this);
		this.Commands = new ToolsPopup(this.menus);
		this.ResultsView = new ResultsPane(this);
		this.WindowProvider = new ConnectionContext(this);
		this.GridSearch = new GridSearch();
		this.Texts = new KeyScopes();
		Create(new OptionsPage(), "CreateMenu");
		Create(new PageCache(), "RegisterPlaceholders", "LoadReplacements");
		Create(new EpaMenuCommands(), "CreateCommands");
		Create(new ToolsMenuInstaller(), "setupUI");
		Create(new SqlHistoryAddIn(), "BackgroundWorker_DoWork", "RegisterMenu", "CreateSelectAllMenuItem");
		Create(new CustomScriptManager(), "AddMenuCommand", "AddScriptCommands");
		Create(new CommandPackHost(), "CreateMenu");
		Create(new SsmsGridToggler(), "CreateCommands");
		Create(new DialogResultAspect());
		Create(new ColoringSettingsPage(), "OnBackgroundWork", "AddMenu");
		Create(new KeywordCaseFormatter(), "AddToolbarButtonTSQLFormater", "AddTextFormatMenu");
		Create(new SearchToolsController(), "HandleMessage");
		Create(new CrudScriptGenerator(), "AddContextmenuInDocument");
		Create(new ScriptGenerator());
		Create(new NewQueryTemplateCommand());
		HandOn();
		Register(FindFeature<DialogResultAspect>(), "AboutBox", "About SSMS Tools Pack...", "FormInitialized", this.menus.MainMenu);
		Register(FindFeature<PageCache>(), "ReplacementTexts", "Replacement texts...", "ShowEditor", this.menus.MainMenu);
		Register(FindFeature<NewQueryTemplateCommand>(), "NewQueryTemplate", "New query template...", "ShowTemplateDialog", this.menus.MainMenu);
		ExcelExportCommands.Install(this);
		SnippetCommands.Install(this);
		Binding scriptData = AddCommand(vsCommandControlType.vsCommandControlTypeButton, "ScriptDataAsInsert", "Script data as INSERT statements...", "Script the rows of a query as INSERT statements", 0, "", vsCommandStyle.vsCommandStyleText);
		scriptData.AddClickHandler(() =>
		{
			new InsertScriptWriter(this).DocumentAccess(0);
			return true;
		});
		scriptData.AddInMenu(this.menus.ToolsMenu);
		Register(FindFeature<ScriptGenerator>(), "SearchDataInAllTables", "Search data in all tables...", "SearchAllTables", this.menus.ToolsMenu);
		if (SSMSToolsPackFeatures.General.GeneralSettings.Default().CheckForUpdatesAtStartup)
		{
			// A BackgroundWorker's DoWork handler: the check runs beside SSMS's start, not in it.
			BackgroundWorker updateCheck = new BackgroundWorker();
			updateCheck.DoWork += (sender, e) => Setup(FindFeature<OptionsPage>(), "CheckForUpdatesInBackground");
			updateCheck.RunWorkerAsync();
		}
		Subscribe("Query.Execute", FindFeature<SqlHistoryAddIn>(), "OnExecuteCommand", true);
		Subscribe("File.NewQuery", FindFeature<NewQueryTemplateCommand>(), "InsertTemplate", false);
		Subscribe(null, FindFeature<ColoringSettingsPage>(), "OnCommandExecuted", false);
		((DTEEvents)this.Dte.Events.DTEEvents).OnBeginShutdown += OnBeginShutdown;
	}

	/// <summary>The host of the running add-in (for the static helpers): the one created in this flow of work
	/// (SSMS runs one; a test host runs several side by side), else the last one created.</summary>
	public static C10Host Current => current.Value ?? last;

	public DTE2 Dte { get; }

	public DTE2 Application => this.Dte;

	public AddIn AddInInstance { get; }

	/// <summary>Every feature; the options page exports and imports their settings.</summary>
	public List<Twin> OptionsPages { get; } = new List<Twin>();

	public Window ActiveWindow => this.Dte.ActiveWindow;

	/// <summary>The active window's SQL editor (its connection, results grids), or null.</summary>
	public SqlScriptEditorControl ActiveEditor => ActiveWindow?.Object as SqlScriptEditorControl;

	public MenuSet Menus => this.menus;

	public MenuSet Tab => this.menus;

	public MenuSet CommandBars => this.menus;

	public MenuSet Environment => this.menus;

	public MenuSet Context => this.menus;

	public MenuSet DTEHelper => this.menus;

	public MenuSet w => this.menus;

	public MenuSet host => this.menus;

	public ToolsPopup Commands { get; }

	public ResultsPane ResultsView { get; }

	public ResultsPane Editor => this.ResultsView;

	public ConnectionContext WindowProvider { get; }

	public ConnectionContext ConnectionManager => this.WindowProvider;

	public ConnectionContext Connections => this.WindowProvider;

	public GridSearch GridSearch { get; }

	public KeyScopes Texts { get; }

	public KeyScopes Keyboard => this.Texts;

	public T FindFeature<T>() where T : Twin
	{
		return (T)this.OptionsPages.Find(page => page is T);
	}

	/// <summary>Adds (or, when the host still has it, takes up) a named command of the add-in.</summary>
	internal Binding AddCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string keyBindings, vsCommandStyle style)
	{
		string fullName = this.AddInInstance.ProgID + "." + name;
		Command command;
		try
		{
			command = this.Dte.Commands.Item(fullName, -1);
		}
		catch (ArgumentException)
		{
			object[] contextGuids = new object[0];
			command = ((Commands2)this.Dte.Commands).AddNamedCommand2(this.AddInInstance, name, caption, tooltip, true, bitmap, ref contextGuids, (int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled), (int)style, type);
		}
		if (!string.IsNullOrEmpty(keyBindings))
		{
			command.Bindings = new object[] { keyBindings };
		}
		Binding binding = new Binding(command, caption);
		this.bindings[fullName] = binding;
		return binding;
	}

	/// <summary>Creates a tool window of the host holding a new control of the given type.</summary>
	internal Window2 CreateToolWindow<T>(string caption, out T control)
	{
		object created = null;
		Window2 window = (Window2)((Windows2)this.Dte.Windows).CreateToolWindow2(this.AddInInstance, typeof(T).Assembly.Location, typeof(T).FullName, caption, "{" + typeof(T).GUID + "}", ref created);
		control = (T)created;
		return window;
	}

	/// <summary>The commands this host added, by full name.</summary>
	public IEnumerable<string> CommandNames => this.bindings.Keys;

	public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
	{
		if (this.bindings.ContainsKey(CmdName))
		{
			StatusOption = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
		}
	}

	public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
	{
		if (this.bindings.TryGetValue(CmdName, out Binding binding))
		{
			binding.Execute();
			Handled = true;
		}
	}

	private void Create(Twin feature, params string[] setupMethods)
	{
		feature.Attach(this);
		this.OptionsPages.Add(feature);
		foreach (string method in setupMethods)
		{
			Setup(feature, method);
		}
	}

	/// <summary>Runs a feature's setup method (menu building, or start-up work written as a DoWork handler).</summary>
	private void Setup(Twin feature, string method)
	{
		MethodInfo setup = Method(feature, method);
		setup.Invoke(feature, setup.GetParameters().Length == 0 ? null : new object[] { this, new DoWorkEventArgs(null) });
	}

	/// <summary>A command for a feature that builds no menu of its own: its click runs the feature's handler.</summary>
	private void Register(Twin feature, string name, string caption, string handler, Microsoft.VisualStudio.CommandBars.CommandBar bar)
	{
		Binding binding = AddCommand(vsCommandControlType.vsCommandControlTypeButton, name, caption, caption, 0, "", vsCommandStyle.vsCommandStyleText);
		binding.AddClickHandler((Binding.ClickHandler)Delegate.CreateDelegate(typeof(Binding.ClickHandler), feature, Method(feature, handler)));
		binding.AddInMenu(bar);
	}

	/// <summary>Hands each feature the other features its fields name (e.g. the replacement texts' PageCache).</summary>
	private void HandOn()
	{
		foreach (Twin feature in this.OptionsPages)
		{
			for (Type type = feature.GetType(); type != typeof(Twin); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (typeof(Twin).IsAssignableFrom(field.FieldType) && field.GetValue(feature) == null)
					{
						field.SetValue(feature, this.OptionsPages.Find(field.FieldType.IsInstanceOfType));
					}
				}
			}
		}
	}

	/// <summary>Subscribes a feature's handler to the command events of a host command (all commands when null).</summary>
	private void Subscribe(string commandName, Twin feature, string handler, bool before)
	{
		string guid = "";
		int id = 0;
		if (commandName != null)
		{
			Command command = this.Dte.Commands.Item(commandName, -1);
			guid = command.Guid;
			id = command.ID;
		}
		CommandEvents events = this.Dte.Events.get_CommandEvents(guid, id);
		this.commandEvents.Add(events);
		MethodInfo method = Method(feature, handler);
		if (before)
		{
			events.BeforeExecute += (_dispCommandEvents_BeforeExecuteEventHandler)Delegate.CreateDelegate(typeof(_dispCommandEvents_BeforeExecuteEventHandler), feature, method);
		}
		else
		{
			events.AfterExecute += (_dispCommandEvents_AfterExecuteEventHandler)Delegate.CreateDelegate(typeof(_dispCommandEvents_AfterExecuteEventHandler), feature, method);
		}
	}

	private static MethodInfo Method(Twin feature, string name)
	{
		return feature.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
	}

	private void OnBeginShutdown()
	{
		FindFeature<SqlHistoryAddIn>().SaveTabSessions();
		foreach (Twin feature in this.OptionsPages)
		{
			feature.GetFirst();
		}
	}
}
