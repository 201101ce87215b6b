using System;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// Makes the add-in's commands and finds or adds the menus they go in. The packs reach it under many names
/// (Commands, Builder, Menus, MenuManager, MenuBuilder, MenuHandler, CommandFactory, m); each method name
/// below is one of the two operations: make a command, or find/add a menu. It also hands out SSMS's bars.
/// </summary>
public class CommandSet
{
    private readonly C12Host host;

    public CommandSet(C12Host host)
    {
        this.host = host;
    }

    /// <summary>Registers a command with the host (or takes the one a former session left) and keeps it for Exec.</summary>
    public Match2 MakeCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style)
    {
        Commands2 commands = (Commands2)host.Dte.Commands;
        string fullName = host.AddIn.ProgID + "." + name;
        Command command;
        try
        {
            command = commands.Item(fullName, -1);
        }
        catch (ArgumentException)
        {
            object[] contextGuids = new object[0];
            command = commands.AddNamedCommand2(host.AddIn, name, caption, tooltip, bitmap == 0, bitmap, ref contextGuids,
                (int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled), (int)style, type);
        }
        if (!string.IsNullOrEmpty(shortcut))
        {
            command.Bindings = new object[] { shortcut };
        }
        Match2 match = new Match2(command, name, caption);
        host.Register(match);
        return match;
    }

    /// <summary>Finds the bar (in the host's bars) or the popup (on a bar) of that name; adds it when it is missing.</summary>
    public MenuPopup MakePopup(object parent, string name, int position, bool beginGroup)
    {
        CommandBars bars = parent as CommandBars;
        if (bars != null)
        {
            return new MenuPopup(host.Bar(name));
        }
        return new MenuPopup(MakePopupControl((CommandBar)parent, name, position, beginGroup).CommandBar);
    }

    /// <summary>The popup of that caption on a bar; added when the bar has none.</summary>
    public CommandBarPopup MakePopupControl(CommandBar bar, string name, int position, bool beginGroup)
    {
        string plain = name.Replace("&", "");
        foreach (CommandBarControl control in bar.Controls)
        {
            CommandBarPopup popup = control as CommandBarPopup;
            if (popup != null && (popup.Caption ?? "").Replace("&", "") == plain)
            {
                return popup;
            }
        }
        if (position <= 0)
        {
            position = bar.Controls.Count + 1;
        }
        CommandBarPopup added = (CommandBarPopup)bar.Controls.Add(MsoControlType.msoControlPopup, null, null, position, true);
        added.Caption = name;
        added.BeginGroup = beginGroup;
        return added;
    }

    public Match2 CreateCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 CreateSimpleCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 CreateButton(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 CreateCombo(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStyleComboCaseSensitive) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 AddCommand(vsCommandControlType type, string name, string caption, string tooltip = "", int bitmap = 0, string shortcut = "", vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, string.IsNullOrEmpty(tooltip) ? caption : tooltip, bitmap, shortcut, style); }
    public Match2 AddToolbarCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePict) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 CreateStyledCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 CreateKeyCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 CreateButtonCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 CreateMenuCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 AddButton(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 AddButton(vsCommandControlType type, string name, string caption, string tooltip, bool picture, string shortcut) { return MakeCommand(type, name, caption, tooltip, 0, shortcut, picture ? vsCommandStyle.vsCommandStylePictAndText : vsCommandStyle.vsCommandStyleText); }
    public Match2 CreateControl(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 CreateControlWithShortcut(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 e(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }
    public Match2 d(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string shortcut, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) { return MakeCommand(type, name, caption, tooltip, bitmap, shortcut, style); }

    public MenuPopup FindPopup(object parent, string name, int position = 0, bool begin = false) { return MakePopup(parent, name, position, begin); }
    public MenuPopup AddPopup(object parent, string name, int position = 0, bool begin = false) { return MakePopup(parent, name, position, begin); }
    public MenuPopup CreateToolbar(object parent, string name, int position = 0, bool begin = false) { return MakePopup(parent, name, position, begin); }
    public MenuPopup AddSubMenu(object parent, string name, int position = 0, bool begin = false) { return MakePopup(parent, name, position, begin); }
    public MenuPopup FindCommandBar(object parent, string name, int position = 0, bool begin = false) { return MakePopup(parent, name, position, begin); }
    public MenuPopup CreateSubCommand(object parent, string name, int position = 0, bool begin = false) { return MakePopup(parent, name, position, begin); }
    public CommandBarPopup AddMenu(CommandBar parent, string name, int position = 0, bool begin = false) { return MakePopupControl(parent, name, position, begin); }
    public CommandBarPopup FindMenu(CommandBar parent, string name, int position = 0, bool begin = false) { return MakePopupControl(parent, name, position, begin); }
    public MenuPopup GetCommandBarByPath(object parent, string name, int position = 0, bool begin = false) { return MakePopup(parent, name, position, begin); }
    public MenuPopup m(object parent, string name, int position = 0, bool begin = false) { return MakePopup(parent, name, position, begin); }

    public CommandSet Builder { get { return this; } }
    public CommandSet Menus { get { return this; } }

    public CommandBar MainMenuBar { get { return host.Bar("MenuBar"); } }
    public CommandBar MenuBar { get { return host.Bar("MenuBar"); } }
    public CommandBar ItemMenu { get { return host.Bar("Tools"); } }
    public CommandBar ContextMenu { get { return host.Bar("SQL Files Editor Context"); } }
    public CommandBar CommandBar { get { return host.Bar("SQL Editor"); } }
    public CommandBar ObjectExplorerBar { get { return host.Bar("Object Explorer"); } }
    public CommandBar TabContextMenu { get { return host.Bar("Easy MDI Document Window"); } }
    public CommandBar ActiveWindow { get { return host.Bar("Results Grid"); } }
    public CommandBar ResultsContextMenu { get { return host.Bar("Results Grid"); } }
    public CommandBar g { get { return host.Bar("Object Explorer"); } }
    public CommandBars Toolbars { get { return (CommandBars)host.Dte.CommandBars; } }
}
