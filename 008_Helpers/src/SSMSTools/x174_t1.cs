/*
 * Wraps one registered command together with the command-bar controls created for it and the
 * services needed to unregister it. Controls added through AddControl are tracked in a list.
 * RemoveCommand uses that list to delete the controls before removing the named command and its
 * menu command.
 */
using EnvDTE;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

public sealed class CommandItem
{
    public delegate bool CommandCallback();

    private Command command;

    private List<CommandBarControl> controls;

    private CommandCallback callback;

    private IVsProfferCommands3 profferCommands;

    private IMenuCommandService menuCommandService;

    public Command Command
    {
        get
        {
            return command;
        }
    }

    private void OnBeforeQueryStatus(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Runs the delegate stored by SetCallback and ignores its bool result. If no callback has been
    /// set, this throws NullReferenceException.
    /// </summary>
    private void OnExecute(object sender, EventArgs e)
    {
        callback();
    }

    public void SetCallback(CommandCallback callback)
    {
        this.callback = callback;
    }

    public bool IsEnabled()
    {
        return true;
    }

    public CommandBarControl AddControl(CommandBar commandBar)
    {
        return this.AddControl(commandBar, commandBar.Controls.Count + 1, beginGroup: false);
    }

    public CommandBarControl AddControl(CommandBar commandBar, int position, bool beginGroup)
    {
        CommandBarControl obj = (CommandBarControl)command.AddControl(commandBar, position);
        controls.Add(obj);
        obj.BeginGroup = beginGroup;
        return obj;
    }

    public void RemoveCommand()
    {
        // Walks the list backward because RemoveControl deletes entries from the same list.
        for (int num = controls.Count - 1; num >= 0; num--)
        {
            CommandBarControl control = controls[num];
            RemoveControl(control);
        }
        // The lookup needs command.ID, so it has to run before command is set to null.
        MenuCommand val = menuCommandService.FindCommand(new CommandID(new Guid("{1496a755-94de-11d0-8c3f-00c04fc2aae2}"), command.ID));
        profferCommands.RemoveNamedCommand(command.Name);
        command = null;
        menuCommandService.RemoveCommand(val);
    }

    public void RemoveControl(CommandBarControl control)
    {
        // The control is removed from the list before Delete is tried, so even a failed delete
        // drops it from the list. Any failure is swallowed.
        try
        {
            controls.Remove(control);
            control.Delete(true);
        }
        catch
        {
        }
    }
}
