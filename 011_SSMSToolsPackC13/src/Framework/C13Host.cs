using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// The host of this part's features (SSMS Tools Pack C13): created by the add-in in OnConnection, it creates every
/// feature and tool window, hands them its services, registers each feature's commands (its private parameterless
/// <c>bool</c> methods, and the few that take the command's argument) under one "SSMS Tools Pack" menu, subscribes the
/// features' handlers to the host's command events, and runs a command through <see cref="Exec"/>.
/// </summary>
public sealed class C13Host : IDTCommandTarget
{
    private const string CommandPrefix = "C13.";

    /// <summary>Handlers the features subscribe to the SSMS commands they follow (feature, method, command, before).</summary>
    private static readonly Tuple<Type, string, string, bool>[] EventBindings =
    {
        Tuple.Create(typeof(EditorSessionHooks), "CheckDangerousStatements", "Query.Execute", true),
        Tuple.Create(typeof(SqlHistoryCapture), "HandleExecuteCommand", "Query.Execute", true),
        Tuple.Create(typeof(EditorSessionHooks), "AfterChangingResults", "Query.Execute", false),
        Tuple.Create(typeof(SettingsColoringHost), "CommandEvents_AfterExecute", "Query.Execute", false),
        Tuple.Create(typeof(NewQueryTemplateHandler), "OnAfterExecute", "File.NewQuery", false),
    };

    /// <summary>Commands that take the command's argument (varIn) as a string.</summary>
    private static readonly Tuple<Type, string>[] ArgumentCommands =
    {
        Tuple.Create(typeof(ScriptSettingsProvider), "RunScript"),
        Tuple.Create(typeof(InsertStatementsPage), "InsertScriptRun"),
    };

    /// <summary>Parameterless bool methods of the features that are checks, not commands.</summary>
    private static readonly string[] NotCommands = { "IsTabEnabled" };

    /// <summary>The menu caption of each command: what it does, in the words the feature (or its twin in another part) uses for it.</summary>
    private static readonly Dictionary<string, string> Captions = new Dictionary<string, string>
    {
        { "EditorSessionHooks.ShowDetailsDialog", "Tab Tools Options..." },
        { "NewQueryTemplateHandler.ShowOptions", "New Query Template Options..." },
        { "CrudGeneratorSettingsPage.PerformGeneration", "CRUD Generator..." },
        { "DatabaseCacheSettingsPage.PerformGeneration", "Database Cache Options..." },
        { "ScreenCapturer.CopyAndCloseWindow", "Copy Image to Clipboard and Close Window" },
        { "ScreenCapturer.CopyKeepWindow", "Copy Image to Clipboard" },
        { "ScreenCapturer.SaveAndCloseWindow", "Save Image to File and Close Window..." },
        { "ScreenCapturer.SaveKeepWindow", "Save Image to File..." },
        { "ScriptGenerator.ShowSmartSearch", "Smart Search..." },
        { "SearchTabPage.ShowSearchDialog", "Search in Grid..." },
        { "GridDataOperationsSettingsPage.ShowGridNotifier", "Grid Data Operations Options..." },
        { "GridDataOperationsSettingsPage.ToggleQueryWindow", "Grid Data" },
        { "GridDataOperationsSettingsPage.ShowFocusedGridInFilterWindow", "Value As" },
        { "GridDataOperationsSettingsPage.ShowFocusedGridInSummaryWindow", "Aggregate" },
        { "ScriptSettingsProvider.RunScript", "Run Custom Script" },
        { "ScriptSettingsProvider.ShowOptions", "Run Custom Script Options..." },
        { "NodeResolver.ShowSettingsDialog", "Custom Folders..." },
        { "OptionsPage.CheckForUpdatesNow", "Check for Updates" },
        { "OptionsPage.ShowEventTargetDialog", "SSMS Tools Pack Options..." },
        { "OptionsPage.ShowXmlExportDialog", "Export and Import Settings..." },
        { "OptionsPage.ExportSettingsDialog", "Settings Export..." },
        { "OptionsPage.ImportSettingsDialog", "Settings Import..." },
        { "SqlSnippetOptionsPage.ShowSnippetEditor", "New SQL Snippet..." },
        { "SqlSnippetOptionsPage.EditSelectedSnippet", "Edit Selected Snippet..." },
        { "SqlSnippetOptionsPage.CreateSnippetFromText", "Add Selection as Snippet..." },
        { "SqlSnippetOptionsPage.ImportSnippets", "Import Snippets..." },
        { "RegionInserter.Execute", "Regions Options..." },
        { "RegionInserter.CreateRegionFromSelection", "Create Region from Selection" },
        { "RegionInserter.CollapseRegionsInActiveDocument", "Collapse Regions" },
        { "SqlTextFormatter.Execute", "T-SQL Formatter Options..." },
        { "SqlTextFormatter.Run", "Format SQL" },
        { "LicenseChecker.IsValidSAC2014License", "Check for SAC 2014 License" },
        { "LicenseChecker.CheckForFullLicenseInstalled", "Full License Notice..." },
        { "LicenseChecker.ShowLicenseManagement", "License Management..." },
        { "InsertStatementsPage.ShowSettingsRun", "Insert Statements Options..." },
        { "InsertStatementsPage.InsertScriptRun", "Script Table Data" },
        { "InsertStatementsPage.ExportGridRun", "Export Grids as INSERT Statements to Editor" },
        { "InsertStatementsPage.ExportGridSecondaryRun", "Export Grids as INSERT Statements to Clipboard" },
        { "InsertStatementsPage.InsertStatementsRun", "Generate Insert Statements to Editor" },
        { "InsertStatementsPage.InsertStatementsSecondaryRun", "Generate Insert Statements to Clipboard" },
        { "InsertStatementsPage.InsertStatementRun", "Generate Insert Statement per Row to Editor" },
        { "InsertStatementsPage.InsertStatementSecondaryRun", "Generate Insert Statement per Row to Clipboard" },
        { "InsertStatementsPage.CopyStatementsRun", "Copy Statements to Editor" },
        { "InsertStatementsPage.CopyStatementsSecondaryRun", "Copy Statements to Clipboard" },
        { "SqlHistoryCapture.ShowOptions", "SQL History Options..." },
        { "SqlHistoryCapture.ShowSearch", "SQL History Search..." },
        { "SqlHistoryCapture.ShowMainForm", "SQL History Browser..." },
        { "SqlHistoryCapture.ShowHistoryWindow", "Show Current Window History" },
        { "SqlHistoryCapture.SyncSettings", "Sync Pack Settings to TFS" },
        { "SettingsColoringHost.DoEditColor", "Window Coloring Configuration..." },
        { "ReplacementSettings.ShowOptions", "Replacement Texts Options..." },
        { "ObjectExplorerFind.DetectObjectExplorer_SelectedNodes", "Find in Object Explorer" },
        { "ObjectExplorerFind.DetectObjectExplorer_KeyNode", "Find Selection in Object Explorer" },
        { "TabManager.gen_UpdateGUI_ED_SearchForWindow", "Switch to Window..." },
        { "TabManager.UpdateGUI_ED_QuickSearchTabs", "Sort Tabs" },
        { "TabManager.UpdateGUI_ED_RenameTabWindow", "Rename Tab..." },
        { "TabManager.gen_UpdateGUI_ED_CloseAllWindows", "Close All Windows" },
        { "TabManager.gen_UpdateGUI_ED_CloseActiveWindow", "Close Active Window" },
        { "ExcelExportCommands.ExportGridsToExcel", "Export Grids to Excel..." },
        { "ExcelExportCommands.ExportSelectedCellsToExcel", "Export Selected Cells to Excel..." },
        { "MultipleTargetsCommands.RunScriptOnMultipleTargets", "Run Script On Multiple Targets" },
    };

    private readonly Dictionary<string, Tuple<object, MethodInfo>> commands = new Dictionary<string, Tuple<object, MethodInfo>>();

    private readonly List<object> eventSinks = new List<object>();

    public C13Host(DTE2 dte, AddIn addIn)
    {
        Current = this;
        DTE2 = dte;
        AddIn = addIn;
        Addin = new AddinContext(dte);
        Shared = new SharedServices(dte);
        Shell = new ShellAccess(dte);
        Options = new EditorOptions();
        ObjectExplorerService = new ObjectExplorerSelection();
        Services = new ServiceBag(dte, ObjectExplorerService);
        StatusStrip = new StatusStrip();
        StatusStrip.Items.Add(new ToolStripStatusLabel("Ready"));
        Features = new List<CaptureBase>
        {
            new EditorSessionHooks(), new NewQueryTemplateHandler(), new CrudGeneratorSettingsPage(), new DatabaseCacheSettingsPage(),
            new PleaseWaitRunner(), new ScreenCapturer(), new C13ScriptGenerator(), new SearchTabPage(), new GridDataOperationsSettingsPage(),
            new ScriptSettingsProvider(), new NodeResolver(), new C13OptionsPage(), new SqlSnippetOptionsPage(), new RegionInserter(),
            new SqlTextFormatter(), new LicenseChecker(), new InsertStatementsPage(), new SqlHistoryCapture(), new SettingsColoringHost(),
            new ReplacementSettings(),
        };
        CommandHolders = new List<object> { new EditorCommands(), new ObjectExplorerFind(), new TabManager(), new C13ExcelExportCommands(), new C13MultipleTargetsCommands() };
        ToolWindows = new List<UserControl>();
        ToolWindowFrames = new Dictionary<UserControl, Window2>();
        CreateToolWindow(typeof(C13FilterPanel), "Grid Filter", "{3C7A5F0E-1D0B-4C2E-9E1B-7B5E1C9A0F01}");
        CreateToolWindow(typeof(GroupedGridPanel), "Grid Summary", "{3C7A5F0E-1D0B-4C2E-9E1B-7B5E1C9A0F02}");
        CreateToolWindow(typeof(FilterableGrid), "SQL History", "{3C7A5F0E-1D0B-4C2E-9E1B-7B5E1C9A0F03}");
        foreach (CaptureBase feature in Features)
        {
            feature.Attach(this);
        }
        foreach (CaptureBase feature in Features)
        {
            feature.Start();
        }
        RegisterCommands();
        BindEvents();
        WatchTextViews();
        ((DTE)dte).Events.DTEEvents.OnBeginShutdown += Shutdown;
        ShowWhatsNew();
    }

    /// <summary>A version whose news were not shown yet opens the What's New dialog (closing it records the version).</summary>
    private static void ShowWhatsNew()
    {
        if (SSMSToolsPackFeatures.General.GeneralSettings.Default().WhatsNewLastShownVersion != typeof(WhatsNewDialog).Assembly.GetName().Version.ToString())
        {
            new WhatsNewDialog().Show();
        }
    }

    /// <summary>The host of this SSMS process (the static helpers reach the shell through it).</summary>
    internal static C13Host Current { get; private set; }

    public DTE2 DTE2 { get; }

    public AddIn AddIn { get; }

    public List<CaptureBase> Features { get; }

    /// <summary>Classes that hold commands but are no features (key filters, Object Explorer find, tab tools).</summary>
    public List<object> CommandHolders { get; }

    /// <summary>The tool-window contents: the grid filter, the grid summary and the current-window history.</summary>
    public List<UserControl> ToolWindows { get; }

    /// <summary>The tool window that shows each tool-window control.</summary>
    public Dictionary<UserControl, Window2> ToolWindowFrames { get; }

    internal AddinContext Addin { get; }

    internal SharedServices Shared { get; }

    internal ShellAccess Shell { get; }

    internal EditorOptions Options { get; }

    internal ObjectExplorerSelection ObjectExplorerService { get; }

    internal ServiceBag Services { get; }

    internal StatusStrip StatusStrip { get; }

    /// <summary>The names of the commands this host registered (without the add-in's ProgID).</summary>
    public IEnumerable<string> CommandNames => commands.Keys;

    public T Feature<T>() where T : CaptureBase
    {
        return Features.OfType<T>().First();
    }

    public T ToolWindow<T>() where T : UserControl
    {
        return ToolWindows.OfType<T>().First();
    }

    private void CreateToolWindow(Type control, string caption, string guid)
    {
        object instance = null;
        Window2 window = (Window2)((Windows2)DTE2.Windows).CreateToolWindow2(AddIn, control.Assembly.Location, control.FullName, caption, guid, ref instance);
        ToolWindows.Add((UserControl)instance);
        ToolWindowFrames[(UserControl)instance] = window;
    }

    public Window2 ToolWindowOf<T>() where T : UserControl
    {
        return ToolWindowFrames[ToolWindow<T>()];
    }

    /// <summary>A feature's name in its commands and exported settings: its class name, less the C13 that the classes 009 also names got in the merge.</summary>
    internal static string FeatureName(Type type)
    {
        return type.Name.StartsWith("C13", StringComparison.Ordinal) ? type.Name.Substring(3) : type.Name;
    }

    private void RegisterCommands()
    {
        foreach (object holder in Features.Cast<object>().Concat(CommandHolders))
        {
            Type type = holder.GetType();
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                bool plain = ReturnsBool(method) && method.GetParameters().Length == 0 && !method.IsSpecialName && !NotCommands.Contains(method.Name);
                bool withArgument = ArgumentCommands.Any(a => a.Item1 == type && a.Item2 == method.Name);
                if (plain || withArgument)
                {
                    commands[CommandPrefix + FeatureName(type) + "." + method.Name] = Tuple.Create(holder, method);
                }
            }
        }
        Commands2 hostCommands = (Commands2)DTE2.Commands;
        CommandBar menu = null;
        try
        {
            CommandBar tools = ((CommandBars)DTE2.CommandBars)["Tools"];
            CommandBarPopup popup = (CommandBarPopup)tools.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            popup.Caption = "SSMS Tools Pack";
            menu = popup.CommandBar;
        }
        catch (Exception)
        {
            // A host without a Tools menu still runs the commands by name.
        }
        foreach (string name in commands.Keys)
        {
            object[] contextGuids = new object[0];
            Command command = (Command)hostCommands.AddNamedCommand2(AddIn, name, Captions[name.Substring(CommandPrefix.Length)], name, true, 59, ref contextGuids,
                (int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled), (int)vsCommandStyle.vsCommandStylePictAndText,
                vsCommandControlType.vsCommandControlTypeButton);
            if (menu != null)
            {
                command.AddControl(menu, menu.Controls.Count + 1);
            }
        }
    }

    /// <summary>Whether a method returns bool; a method whose return type cannot be loaded here (a WPF type under Mono) does not.</summary>
    private static bool ReturnsBool(MethodInfo method)
    {
        try
        {
            return method.ReturnType == typeof(bool);
        }
        catch (System.IO.FileNotFoundException)
        {
            return false;
        }
    }

    private void BindEvents()
    {
        foreach (Tuple<Type, string, string, bool> binding in EventBindings)
        {
            object feature = Features.First(f => f.GetType() == binding.Item1);
            MethodInfo method = binding.Item1.GetMethod(binding.Item2, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Command command = DTE2.Commands.Item(binding.Item3, 0);
            CommandEvents events = DTE2.Events.get_CommandEvents(command.Guid, command.ID);
            if (binding.Item4)
            {
                events.BeforeExecute += (string guid, int id, object customIn, object customOut, ref bool cancelDefault) =>
                {
                    if (!InQueryWindow(binding.Item3) || cancelDefault)
                    {
                        return; // a command an earlier handler cancelled (a dangerous statement not confirmed) does not run
                    }
                    object[] arguments = { guid, id, customIn, customOut, cancelDefault };
                    Invoke(feature, method, arguments);
                    cancelDefault = (bool)arguments[4];
                };
            }
            else
            {
                events.AfterExecute += (guid, id, customIn, customOut) =>
                {
                    if (InQueryWindow(binding.Item3))
                    {
                        Invoke(feature, method, new object[] { guid, id, customIn, customOut });
                    }
                };
            }
            eventSinks.Add(events);
        }
    }

    /// <summary>SSMS runs Query.Execute only from a query editor (the command is disabled elsewhere).</summary>
    private static bool InQueryWindow(string command)
    {
        return command != "Query.Execute" || QueryWindow.Active != null;
    }

    /// <summary>Every text view the text manager registers gets the editor's key filter.</summary>
    private void WatchTextViews()
    {
        Guid service = typeof(Microsoft.VisualStudio.TextManager.Interop.SVsTextManager).GUID;
        Guid iid = typeof(Microsoft.VisualStudio.TextManager.Interop.IVsTextManager).GUID;
        if (((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)DTE2).QueryService(ref service, ref iid, out IntPtr pointer) != 0)
        {
            return;
        }
        object textManager = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(pointer);
        if (textManager is System.Runtime.InteropServices.ComTypes.IConnectionPointContainer container)
        {
            Guid events = typeof(Microsoft.VisualStudio.TextManager.Interop.IVsTextManagerEvents).GUID;
            container.FindConnectionPoint(ref events, out System.Runtime.InteropServices.ComTypes.IConnectionPoint point);
            point.Advise(new TextViewWatcher(CommandHolders.OfType<EditorCommands>().First()), out int cookie);
        }
    }

    private static object Invoke(object target, MethodInfo method, object[] arguments)
    {
        try
        {
            return method.Invoke(target, arguments);
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }

    private void Shutdown()
    {
        foreach (CaptureBase feature in Features)
        {
            feature.First();
        }
    }

    /// <summary>The short name of a command of this host, or null when the full name is not one of them.</summary>
    private string OwnName(string commandName)
    {
        int at = commandName.IndexOf(CommandPrefix, StringComparison.Ordinal);
        string name = at < 0 ? null : commandName.Substring(at);
        return name != null && commands.ContainsKey(name) ? name : null;
    }

    public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
    {
        if (OwnName(CmdName) != null)
        {
            StatusOption = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
        }
    }

    public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
    {
        string name = OwnName(CmdName);
        if (name == null)
        {
            return;
        }
        Tuple<object, MethodInfo> target = commands[name];
        object[] arguments = target.Item2.GetParameters().Length == 0 ? new object[0] : new object[] { VariantIn as string };
        VariantOut = Invoke(target.Item1, target.Item2, arguments);
        Handled = true;
    }
}
