using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// SelmeTro's host: created by the add-in when it connects, it creates every feature, registers the features'
/// commands with SSMS, puts them on their command bars and runs them when chosen (<see cref="IDTCommandTarget"/>).
/// The features reach it as their base's <c>b</c>; the static gateways (Doublet, EditorContext, ...) as <see cref="Current"/>.
/// </summary>
public sealed partial class SelmeTroHost : IDTCommandTarget
{
    private readonly Dictionary<string, FeatureCommand> commands = new Dictionary<string, FeatureCommand>();

    private readonly Dictionary<Type, Quadruple> features = new Dictionary<Type, Quadruple>();

    public SelmeTroHost(DTE2 dte, AddIn addIn)
    {
        Dte = dte;
        AddIn = addIn;
        Current = this;
        queryWindows = new QueryWindows(dte);
        SnippetHandler = new SnippetHandler(dte);
        foreach (Type type in SelmeTroCommands.Features)
        {
            Quadruple feature = (Quadruple)Activator.CreateInstance(type, true);
            feature.b = this;
            features[type] = feature;
        }
        RegisterCommands();
        foreach (Quadruple feature in features.Values)
        {
            feature.Attach();
        }

    }

    private readonly QueryWindows queryWindows;

    internal static SelmeTroHost Current { get; private set; }

    public DTE2 Dte { get; }

    public DTE2 DteObject => Dte;

    public AddIn AddIn { get; }

    public QueryWindows DteFeature => queryWindows;

    public QueryWindows SqlWindows => queryWindows;

    public QueryWindows Editor => queryWindows;

    public QueryWindows QueryWindow => queryWindows;

    public QueryWindows ResultHighlighter => queryWindows;

    public LineNumbers LineNumbers { get; } = new LineNumbers();

    public SnippetHandler SnippetHandler { get; }

    public TextFormattingService TextFormatting { get; } = new TextFormattingService();

    public TableCache AppManager { get; } = new TableCache();

    public ObjectExplorer u { get; } = new ObjectExplorer();

    internal IEnumerable<Quadruple> Features => features.Values;

    internal T Feature<T>() where T : Quadruple
    {
        return (T)features[typeof(T)];
    }

    private void RegisterCommands()
    {
        CommandBars bars = (CommandBars)Dte.CommandBars;
        menu = (CommandBarPopup)((CommandBarPopup)((CommandBar)bars["MenuBar"]).Controls["Tools"]).Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
        menu.Caption = SelmeTroCommands.Menu;
        foreach (FeatureCommand command in SelmeTroCommands.All)
        {
            Register(command);
        }
    }

    private CommandBarPopup menu;

    /// <summary>
    /// Registers one command with SSMS, puts it on its command bar and binds it to its feature method (a command
    /// already registered under the same name is left as it is).
    /// </summary>
    internal void Register(FeatureCommand command)
    {
        if (commands.ContainsKey(AddIn.ProgID + "." + command.Name))
        {
            return;
        }
        CommandBars bars = (CommandBars)Dte.CommandBars;
        Commands2 dteCommands = (Commands2)Dte.Commands;
        object[] contexts = new object[0];
        Command registered = dteCommands.AddNamedCommand2(AddIn, command.Name, command.Caption, command.Caption, true, 59, ref contexts,
            (int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled), (int)vsCommandStyle.vsCommandStyleText,
            vsCommandControlType.vsCommandControlTypeButton);
        CommandBar bar = command.Bar == SelmeTroCommands.Menu ? menu.CommandBar : (CommandBar)bars[command.Bar];
        registered.AddControl(bar, bar.Controls.Count + 1);
        commands[AddIn.ProgID + "." + command.Name] = command;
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
        if (!commands.TryGetValue(CmdName, out FeatureCommand command))
        {
            return;
        }
        Handled = command.Invoke(features[command.Feature], VariantIn);
    }
}
