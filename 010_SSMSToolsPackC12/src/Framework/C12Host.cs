using System;
using System.Collections.Generic;
using System.Reflection;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// The SSMS Tools Pack "C12" feature set inside the add-in: it creates every pack, lets each build its menus and
/// hook its events, and runs their commands (IDTCommandTarget). It is also the host the packs reach under their
/// many names (Host, Package, State, Third, Context, FrameBase, Addin, b, mContext, ...): each property below is
/// one of those names.
/// </summary>
public class C12Host : IDTCommandTarget
{
    private readonly Dictionary<string, Match2> commands = new Dictionary<string, Match2>(StringComparer.OrdinalIgnoreCase);
    private readonly List<Quad> packs = new List<Quad>();

    public C12Host(DTE2 dte, AddIn addIn)
    {
        Current = this;
        Dte = dte;
        AddIn = addIn;
        Commands = new CommandSet(this);
        Menus = new C12MenuSet(this);
        Editor = new EditorSet(this);
        Results = new C12ResultsPane(this);
        Explorer = new ExplorerSet(this);
        Windows = new WindowSet(this);
        Shortcuts = new ShortcutSet();
        Search = new SearchSet();
        Environment = new PackEnvironment(this);
        foreach (Quad pack in new Quad[]
        {
            new GeneralOptionsPage(), new C12LicenseChecker(), new SettingsCommandBarExtender(), new SSMSToolsPackPackage(),
            new RunScriptPackage(), new SqlHistoryController(), new ClipboardExportAddIn(), new ExcelExportMenu(),
            new EdPlusFeatures(), new CustomScriptCommands(), new DebugReleaseAndRegionSwitcher(), new ReplacementTextsPage(),
            new TabColorizer(), new TableExporter(), new SqlFormatCommand(), new CrudGeneratorCommand(),
            new DatabaseCacheCommand(), new GridOperationsPanel(), new SqlSnippetSettingsProvider(), new CustomFolderOptions(),
            new SSMSToolsPackFeatures.Search.SearchPageControl()
        })
        {
            pack.Attach(this);
            packs.Add(pack);
        }
        foreach (Quad pack in packs)
        {
            pack.Start();
        }
        Results.WatchExecutions();
        new C12TextViewWatcher(this).Start();
    }

    /// <summary>The feature set of the add-in running now (the static host helpers read it).</summary>
    public static C12Host Current { get; private set; }

    public DTE2 Dte { get; private set; }

    public AddIn AddIn { get; private set; }

    /// <summary>Every pack, in the order they were created.</summary>
    public IList<Quad> Packs
    {
        get { return packs; }
    }

    /// <summary>The commands the packs registered, by full name.</summary>
    public IDictionary<string, Match2> Registered
    {
        get { return commands; }
    }

    /// <summary>False while a pack writes into a document (the packs switch it off and on around their edits).</summary>
    public bool ScreenUpdating { get; set; } = true;

    internal void Register(Match2 command)
    {
        commands[command.FullName] = command;
    }

    /// <summary>The host's command bar of that name; added when SSMS has none of that name.</summary>
    public CommandBar Bar(string name)
    {
        CommandBars bars = (CommandBars)Dte.CommandBars;
        try
        {
            return bars[name];
        }
        catch (ArgumentException)
        {
            return (CommandBar)bars.Add(name, MsoBarPosition.msoBarPopup, null, true);
        }
    }

    /// <summary>The events of SSMS's Query.Execute command (the caller keeps the object, or its handlers go).</summary>
    public CommandEvents QueryExecuteEvents()
    {
        Command execute = Dte.Commands.Item("Query.Execute", -1);
        return Dte.Events.get_CommandEvents(execute.Guid, execute.ID);
    }

    public T Pack<T>() where T : Quad
    {
        return (T)packs.Find(p => p is T);
    }

    public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
    {
        if (commands.ContainsKey(CmdName))
        {
            StatusOption = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
        }
    }

    public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
    {
        Match2 command;
        if (commands.TryGetValue(CmdName, out command))
        {
            Handled = command.Invoke();
        }
    }

    // The host under the packs' names.
    public C12Host Host { get { return this; } }
    public C12Host Package { get { return this; } }
    public C12Host Shell { get { return this; } }
    public DTE2 DTE { get { return Dte; } }
    public DTE2 dte { get { return Dte; } }
    public DTE2 Application { get { return Dte; } }
    public DTE2 ApplicationObject { get { return Dte; } }
    public AddIn AddInInstance { get { return AddIn; } }
    public CommandSet Commands { get; private set; }
    public CommandSet MenuManager { get { return Commands; } }
    public C12MenuSet Menus { get; private set; }
    public C12MenuSet z { get { return Menus; } }
    public EditorSet Editor { get; private set; }
    public EditorSet Editors { get { return Editor; } }
    public EditorSet QueryWindow { get { return Editor; } }
    public EditorSet Views { get { return Editor; } }
    public EditorSet TextViews { get { return Editor; } }
    public EditorSet EditorPlus { get { return Editor; } }
    public EditorSet EditorSettings { get { return Editor; } }
    public EditorSet Connections { get { return Editor; } }
    public C12ResultsPane Results { get; private set; }
    public C12ResultsPane Provider { get { return Results; } }
    public C12ResultsPane QueryResultsContainer { get { return Results; } }
    public ExplorerSet Explorer { get; private set; }
    public ExplorerSet ObjectExplorer { get { return Explorer; } }
    public ExplorerSet t { get { return Explorer; } }
    public WindowSet Windows { get; private set; }
    public WindowSet y { get { return Windows; } }
    public ShortcutSet Shortcuts { get; private set; }
    public ShortcutSet Options { get { return Shortcuts; } }
    internal SearchSet Search { get; private set; }
    public PackEnvironment Environment { get; private set; }
    public CommandBar ContextCommandBar { get { return Bar("SQL Files Editor Context"); } }
    public CommandBar ContextMenuBar { get { return Bar("SQL Files Editor Context"); } }
    public CommandBar Menu { get { return Bar("MenuBar"); } }
    public CommandBar CommandBar { get { return Bar("Tools"); } }

    /// <summary>The active document window, where the INSERT writers put their text.</summary>
    public Window GetDTEWindow()
    {
        Window window = Dte.ActiveWindow;
        return window != null && window.Document != null ? window : null;
    }

    /// <summary>Switches the screen updating off while a pack writes, and on again after.</summary>
    public void SetEnabled(bool enabled, bool refresh)
    {
        ScreenUpdating = enabled;
    }

    public void d(bool enabled, bool refresh)
    {
        SetEnabled(enabled, refresh);
    }

    public Match2 AddCommand(vsCommandControlType type, string name, string caption, string tooltip = "", int bitmap = 0, string shortcut = "")
    {
        return Commands.AddCommand(type, name, caption, tooltip, bitmap, shortcut);
    }
}
