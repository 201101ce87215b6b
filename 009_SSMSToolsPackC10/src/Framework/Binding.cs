using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// A command a feature registers with the host: the host command (named by the add-in's ProgID and the feature's
/// command name), the click handler it runs, and the bar controls that show it. The features reach each operation
/// under several names (kept from the versions they were written against): one method each, the others forward.
/// </summary>
public class Binding
{
	public delegate bool ClickHandler();

	private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

	private ClickHandler handler;

	internal Binding(Command command, string caption)
	{
		this.Command = command;
		this.Caption = caption;
	}

	public Command Command { get; }

	public string Caption { get; }

	/// <summary>Runs the click handler (the host's Exec of this command).</summary>
	internal bool Execute()
	{
		return this.handler != null && this.handler();
	}

	public void AddClickHandler(ClickHandler clickHandler)
	{
		this.handler = clickHandler;
	}

	public void AddEventHandler(ClickHandler clickHandler) => AddClickHandler(clickHandler);

	public void AddClick(ClickHandler clickHandler) => AddClickHandler(clickHandler);

	public void AddCommand(ClickHandler clickHandler) => AddClickHandler(clickHandler);

	public void AddHook(ClickHandler clickHandler) => AddClickHandler(clickHandler);

	public void SetClickHandler(ClickHandler clickHandler) => AddClickHandler(clickHandler);

	public void SetClickCommandHandler(ClickHandler clickHandler) => AddClickHandler(clickHandler);

	public void SetHandler(ClickHandler clickHandler) => AddClickHandler(clickHandler);

	public void a(ClickHandler clickHandler) => AddClickHandler(clickHandler);

	/// <summary>Places the command in a bar, at a 1-based position (0 = last), optionally starting a group.</summary>
	public CommandBarControl AddInMenu(CommandBar bar, int position = 0, bool beginGroup = false)
	{
		CommandBarControl control = (CommandBarControl)this.Command.AddControl(bar, position <= 0 ? bar.Controls.Count + 1 : position);
		control.BeginGroup = beginGroup;
		this.controls.Add(control);
		return control;
	}

	public CommandBarControl AddToCommandBar(CommandBar bar) => AddInMenu(bar);

	public CommandBarControl AddToToolBar(CommandBar bar, int position, bool beginGroup) => AddInMenu(bar, position, beginGroup);

	public CommandBarControl AddToPopup(CommandBar bar, int position, bool beginGroup) => AddInMenu(bar, position, beginGroup);

	public CommandBarControl RegisterMenu(CommandBar bar, int position = 0, bool beginGroup = false) => AddInMenu(bar, position, beginGroup);

	public CommandBarControl AttachCommandToControl(CommandBar bar) => AddInMenu(bar);

	public CommandBarControl EnsureCommandWillAppearInParentBar(CommandBar bar, int position, bool beginGroup) => AddInMenu(bar, position, beginGroup);

	public CommandBarControl AddControl(CommandBar bar) => AddInMenu(bar);

	public CommandBarControl c(CommandBar bar) => AddInMenu(bar);

	public CommandBarControl d(CommandBar bar, int position, bool beginGroup) => AddInMenu(bar, position, beginGroup);

	/// <summary>The control that shows this command in the given bar.</summary>
	public CommandBarControl GetControl(CommandBar bar)
	{
		foreach (CommandBarControl control in this.controls)
		{
			if (control.Parent.Name == bar.Name)
			{
				return control;
			}
		}
		return null;
	}
}
