using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// The Tools menu as Host.Commands.ToolsMenu: commands added here are placed in it at once.
/// </summary>
public class ToolsPopup
{
	private readonly MenuSet menus;

	internal ToolsPopup(MenuSet menus)
	{
		this.menus = menus;
	}

	public ToolsPopup ToolsMenu => this;

	public CommandBar CommandBar => this.menus.ToolsMenu;

	public Binding AddCommand(vsCommandControlType type, string name, string caption, string tooltip, int bitmap, string bindings, vsCommandStyle style)
	{
		Binding binding = this.menus.Add(type, name, caption, tooltip, bitmap, bindings, style);
		binding.AddInMenu(CommandBar);
		return binding;
	}
}
