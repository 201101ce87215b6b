using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// SSMS's menus as the packs name them (main bar, Tools, the tab and editor context menus, the toolbar) and the
/// command maker reached through them.
/// </summary>
public class C12MenuSet
{
    private readonly C12Host host;

    public C12MenuSet(C12Host host)
    {
        this.host = host;
    }

    public CommandSet Builder { get { return host.Commands; } }
    public CommandSet Commands { get { return host.Commands; } }
    public CommandSet MenuHandler { get { return host.Commands; } }
    public CommandSet CommandFactory { get { return host.Commands; } }
    public CommandSet m { get { return host.Commands; } }
    public CommandBar MainBars { get { return host.Bar("MenuBar"); } }
    public CommandBar MenuBar { get { return host.Bar("MenuBar"); } }
    public CommandBar h { get { return host.Bar("MenuBar"); } }
    public CommandBar ToolsMenu { get { return host.Bar("Tools"); } }
    public CommandBar j { get { return host.Bar("Tools"); } }
    public CommandBar Toolbar { get { return host.Bar("SQL Editor"); } }
    public CommandBar DocumentTabContextMenu { get { return host.Bar("Easy MDI Document Window"); } }

    /// <summary>The host's bars, where a menu is found by its path (its name).</summary>
    public CommandBars ShellService { get { return (CommandBars)host.Dte.CommandBars; } }
}
