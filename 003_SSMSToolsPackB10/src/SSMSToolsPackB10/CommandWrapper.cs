/*
 * Pairs one DTE command with the command-bar controls created from it and with a handler delegate.
 * AddControlAt records each control, so DeleteAll can remove them newest first and then delete the
 * command; failures in either step are swallowed. Invoke calls the handler directly, so SetHandler
 * must run first.
 */
using EnvDTE;
using Microsoft.VisualStudio.CommandBars;
using System.Collections.Generic;
public sealed class CommandWrapper
{
  public delegate bool CommandHandler();

  private Command command;

  private List<CommandBarControl> controls;

  private CommandWrapper.CommandHandler handler;

  public CommandWrapper(Command command)
  {
    this.controls = new List<CommandBarControl>();
    this.command = command;
  }

  public Command Command
  {
    get
    {
      return this.command;
    }
  }

  public void SetHandler(CommandWrapper.CommandHandler handler)
  {
    this.handler = handler;
  }

  public bool Invoke()
  {
    return this.handler();
  }

  public CommandBarControl AddControl(CommandBar bar)
  {
    return this.AddControlAt(bar, bar.Controls.Count + IntConstants.fj(1), IntConstants.fj(0) != 0);
  }

  public CommandBarControl AddControlAt(CommandBar bar, int position, bool beginGroup)
  {
    CommandBarControl control = (CommandBarControl)this.command.AddControl(bar, position);
    control.BeginGroup = beginGroup;
    this.controls.Add(control);
    return control;
  }

  public void DeleteAll()
  {
    // Walks backwards because RemoveControl removes entries from this same list during the loop.
    for (int i = this.controls.Count - IntConstants.fj(1); i >= IntConstants.fj(0); i -= IntConstants.fj(1))
    {
      CommandBarControl control = this.controls[i];
      this.RemoveControl(control);
    }
    try
    {
      this.command.Delete();
    }
    catch
    {
    }
  }

  public void RemoveControl(CommandBarControl control)
  {
    try
    {
      // The list entry is removed only after a successful Delete, so a control that fails to
      // delete stays listed.
      control.Delete(IntConstants.fj(1) != 0);
      this.controls.Remove(control);
    }
    catch
    {
    }
  }
}
