/*
 * Wraps one EnvDTE command as a menu item. The constructor registers an OleMenuCommand under a
 * fixed command-set GUID and the command's ID, and routes its execution to a handler that is set
 * later through SetHandler. Controls placed on command bars are kept in a list, so RemoveFromMenu
 * can delete them, unregister the menu command and remove the named command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using EnvDTE;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

public sealed class CommandMenuItem
{
    private Command command;
    private List<CommandBarControl> controls;
    private ExecuteHandler handler;
    private IVsProfferCommands3 profferCommands;
    private IMenuCommandService menuCommandService;
    public CommandMenuItem(Command command, IVsProfferCommands3 profferCommands, IMenuCommandService menuCommandService)
    {
        this.controls = new List<CommandBarControl>();
        // With a null service nothing is stored, so command stays null and later calls such as
        // AddControlAt or RemoveFromMenu fail.
        if (menuCommandService != null)
        {
            this.profferCommands = profferCommands;
            this.menuCommandService = menuCommandService;
            this.command = command;
            CommandID commandId = new CommandID(new Guid("{E845B92E-C72F-4D62-B679-A8A16B884536}"), this.command.ID);
            OleMenuCommand menuCommand = new OleMenuCommand(new EventHandler(this.OnCommandExecuted), commandId);
            this.menuCommandService.AddCommand(menuCommand);
        }
    }

    private void OnCommandExecuted(object sender, EventArgs e)
    {
        // The handler's bool result is dropped here. SetHandler must run before the command can
        // execute.
        this.handler();
    }

    public Command Command
    {
        get { return this.command; }
    }

    public void SetHandler(ExecuteHandler handler)
    {
        this.handler = handler;
    }

    public bool Invoke()
    {
        return this.handler();
    }

    public bool IsEnabled()
    {
        return true;
    }

    public CommandBarControl AddControl(CommandBar bar)
    {
        // The position Count + 1 places the new control after the last existing one.
        return this.AddControlAt(bar, bar.Controls.Count + 1, false);
    }

    public CommandBarControl AddControlAt(CommandBar bar, int position, bool beginGroup)
    {
        CommandBarControl control = (CommandBarControl) this.command.AddControl(bar, position);
        control.BeginGroup = beginGroup;
        this.controls.Add(control);
        return control;
    }

    public void RemoveFromMenu()
    {
        // The loop walks backwards because RemoveControl removes each entry from this same list.
        for (int num = this.controls.Count - 1; num >= 0; num--)
        {
            CommandBarControl control = this.controls[num];
            this.RemoveControl(control);
        }
        CommandID commandId = new CommandID(new Guid("{E845B92E-C72F-4D62-B679-A8A16B884536}"), this.command.ID);
        MenuCommand menuCommand = this.menuCommandService.FindCommand(commandId);
        this.menuCommandService.RemoveCommand(menuCommand);
        this.profferCommands.RemoveNamedCommand(this.command.Name);
        // After this the item holds no command, so it cannot be used again.
        this.command = null;
    }

    public void RemoveControl(CommandBarControl control)
    {
        // Any exception from removing or deleting the control is swallowed.
        try
        {
            this.controls.Remove(control);
            control.Delete(true);
        }
        catch
        {
        }
    }

    public delegate bool ExecuteHandler();
}
