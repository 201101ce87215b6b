using System;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// The host's menus and command factory as the features see them: the bars they place commands in (menu bar, the
/// add-in's own menu, Tools, Query, the editor and results context menus) and the "add named command" and popup
/// lookups, each under the several names the features call it by.
/// </summary>
public class MenuSet
{
	private readonly C10Host host;

	private CommandBar mainMenu;

	internal MenuSet(C10Host host)
	{
		this.host = host;
	}

	private CommandBars Bars => (CommandBars)this.host.Dte.CommandBars;

	private CommandBar Bar(string name)
	{
		try
		{
			return this.Bars[name];
		}
		catch (ArgumentException)
		{
			return null;
		}
	}

	/// <summary>SSMS's menu bar.</summary>
	public CommandBar MenuBar => Bar("MenuBar");

	/// <summary>The add-in's own menu in the menu bar ("SSMS Tools"), made on first use.</summary>
	public CommandBar MainMenu => this.mainMenu ?? (this.mainMenu = FindMenuOrMakePopup(MenuBar, "SSMS Tools").CommandBar);

	public CommandBar ToolsMenu => Bar("Tools");

	public object ToolsPopup => ToolsMenu;

	/// <summary>The Tools menu's bar (Host.Tab.CommandBar).</summary>
	public CommandBar CommandBar => ToolsMenu;

	public CommandBar ActionLoggerMenuItem => ToolsMenu;

	public CommandBar QueryResultsMenu => Bar("Results Grid");

	public CommandBar MainWindow => MenuBar;

	public Window ActiveWindow => this.host.Dte.ActiveWindow;

	public CommandBar codeContext => Bar("SQL Files Editor Context");

	public CommandBar toolsMenu => ToolsMenu;

	public CommandBar g => MenuBar;

	public CommandBar h => Bar("SQL Editor");

	public CommandBar j => Bar("Query");

	public MenuSet Commands => this;

	public MenuSet Menu => this;

	public MenuSet CommandHelper => this;

	public MenuSet hostCommands => this;

	public MenuSet k => this;

	/// <summary>Adds a named command of the add-in (its full name is the add-in's ProgID and the name).</summary>
	public Binding Add(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText)
	{
		return this.host.AddCommand(type, name, caption, tooltip, bitmap, bindings, style);
	}

	public Binding AddCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings) => Add(type, name, caption, tooltip, bitmap, bindings);

	public Binding CreateButton(vsCommandControlType type, string name, string caption, string tooltip = null, int bitmap = 0, string bindings = "") => Add(type, name, caption, tooltip ?? caption, bitmap, bindings);

	public Binding CreateMenuCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings, vsCommandStyle style) => Add(type, name, caption, tooltip, bitmap, bindings, style);

	public Binding CreateToolbarCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings) => Add(type, name, caption, tooltip, bitmap, bindings);

	public Binding CreateCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings) => Add(type, name, caption, tooltip, bitmap, bindings);

	public Binding CreateNewCommandControl(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings) => Add(type, name, caption, tooltip, bitmap, bindings);

	/// <summary>The action-logger buttons: a group id, then the command's name and caption.</summary>
	public Binding AddCommandBarButton(vsCommandControlType type, string group, string name, string caption, int bitmap, string bindings, vsCommandStyle style = vsCommandStyle.vsCommandStylePictAndText) => Add(type, name, caption, caption, bitmap, bindings, style);

	public Binding d(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings, vsCommandStyle style) => Add(type, name, caption, tooltip, bitmap, bindings, style);

	public Binding e(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings) => Add(type, name, caption, tooltip, bitmap, bindings);

	/// <summary>The popup of the given caption in a bar; made (last, or at a position) when the bar has none.</summary>
	public BarRef AddPopup(CommandBar parent, string caption, int position = 0, bool beginGroup = false)
	{
		foreach (CommandBarControl control in parent.Controls)
		{
			if (control.Caption.Replace("&", "") == caption && control is CommandBarPopup found)
			{
				return new BarRef(found.CommandBar);
			}
		}
		CommandBarPopup popup = (CommandBarPopup)parent.Controls.Add(MsoControlType.msoControlPopup, 1, "", position <= 0 ? parent.Controls.Count + 1 : position, true);
		popup.Caption = caption;
		popup.BeginGroup = beginGroup;
		return new BarRef(popup.CommandBar);
	}

	public BarRef AddCommandBar(CommandBar parent, string caption) => AddPopup(parent, caption);

	public BarRef GetCommandBar(CommandBar parent, string caption) => AddPopup(parent, caption);

	public BarRef GetCommandBarInfo(CommandBar parent, string caption) => AddPopup(parent, caption);

	public BarRef GetPopup(CommandBar parent, string caption) => AddPopup(parent, caption);

	public BarRef FindMenuOrMakePopup(CommandBar parent, string caption) => AddPopup(parent, caption);

	public BarRef m(CommandBar parent, string caption) => AddPopup(parent, caption);

	/// <summary>The host's context menu of the given name (for the given window).</summary>
	public BarRef GetContextMenu(Window window, string name) => new BarRef(Bar(name));
}
