/*
 * Registers add-in commands with the DTE command service and keeps one wrapper per created
 * command, keyed by the Name the created Command reports, so status queries and invocations can be
 * routed by name. CreateCommand builds the full name from the add-in ProgID, a separator string
 * and the short name, then deletes any existing command with that full name before adding a fresh
 * one. It optionally attaches a single key binding and records the wrapper; the shorter overloads
 * only fill in defaults and funnel into it. DeleteAll tears down each wrapper and then empties the
 * registry. The popup and combo-box helpers add controls straight to a command bar and are not
 * tracked in the dictionary.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using System;
using System.Collections.Generic;
public sealed class CommandRegistry
{
  /// <summary>
  /// Lookup used by GetStatus and TryInvoke; creating a command whose Name is already present
  /// replaces the earlier wrapper, so the last registration wins.
  /// </summary>
  private Dictionary<string, CommandWrapper> wrappers;

  private ToolsAddIn owner;

  public CommandRegistry(ToolsAddIn owner)
  {
    this.owner = owner;
    this.wrappers = new Dictionary<string, CommandWrapper>();
  }

  /// <summary>
  /// Any failure from RemoveCommandBar is swallowed, so removing an already-removed bar is harmless
  /// to the caller.
  /// </summary>
  public void RemoveBar(CommandBar bar)
  {
    try
    {
      this.owner.Dte.Commands.RemoveCommandBar(bar);
    }
    catch
    {
    }
  }

  public CommandWrapper CreateCommand(vsCommandControlType controlType, string name, string buttonText, string tooltip, int bitmapId, string binding, vsCommandStyle style)
  {
    // Passed by reference to AddNamedCommand2 as its context-GUID argument.
    object[] contextGuids = new object[IntConstants.fj(0)];
    string fullName = this.owner.AddIn.ProgID + StringTable.ff(34261) + name;
    Commands2 commands = (Commands2)this.owner.Dte.DTE.Commands;
    Command command = null;
    try
    {
      // Item throws when no command has this full name; the empty catch lets registration continue
      // with command still null.
      command = commands.Item(fullName, -1);
      // If Delete throws, command keeps the existing object, the block below is skipped, and that
      // old command is wrapped instead of a new one.
      command.Delete();
      command = null;
    }
    catch
    {
    }
    if (command == null)
    {
      command = commands.AddNamedCommand2(this.owner.AddIn, name, buttonText, tooltip, IntConstants.fj(1) != 0, bitmapId, ref contextGuids, IntConstants.fj(4), (int)style, controlType);
      try
      {
        // An empty binding, or one ending in the marker string, leaves the command without a key
        // binding.
        if (binding != string.Empty && !binding.EndsWith(StringTable.ff(34263)))
        {
          object[] bindings = (object[])command.Bindings;
          // The binding is written only when the command already exposes a bindings array, and any
          // earlier bindings are discarded.
          if (bindings != null)
          {
            bindings = new object[IntConstants.fj(1)];
            bindings[IntConstants.fj(0)] = binding;
            command.Bindings = bindings;
          }
        }
      }
      catch (Exception ex)
      {
        // A binding failure is logged together with every argument, and the command is still
        // wrapped and returned.
        string message = StringTable.ff(34256);
        object[] obj = new object[IntConstants.fj(7)];
        obj[IntConstants.fj(0)] = controlType;
        obj[IntConstants.fj(1)] = name;
        obj[IntConstants.fj(5)] = buttonText;
        obj[IntConstants.fj(4)] = tooltip;
        obj[IntConstants.fj(8)] = bitmapId;
        obj[IntConstants.fj(9)] = binding;
        obj[IntConstants.fj(10)] = style;
        TraceLogger.LogException(message, DevToolkit.DescribeObjects(obj), ex);
      }
    }
    CommandWrapper result = new CommandWrapper(command);
    // Registering under command.Name means later lookups must use that same name form, not the
    // short name passed in.
    this.wrappers[command.Name] = result;
    return result;
  }

  public CommandWrapper AddCommand(vsCommandControlType controlType, string name, string buttonText, string tooltip, int bitmapId, string binding)
  {
    return this.CreateCommand(controlType, name, buttonText, tooltip, bitmapId, binding, (vsCommandStyle)IntConstants.fj(4));
  }

  public CommandWrapper AddCommandWithTag(vsCommandControlType controlType, string name, string buttonText, string tooltip)
  {
    return this.AddCommand(controlType, name, buttonText, tooltip, IntConstants.fj(0), "");
  }

  public CommandWrapper AddSimpleCommand(vsCommandControlType controlType, string name, string buttonText)
  {
    return this.AddCommand(controlType, name, buttonText, "", IntConstants.fj(0), "");
  }

  /// <summary>
  /// Returns one of two fixed status values, chosen only by whether a wrapper is registered under
  /// name.
  /// </summary>
  public vsCommandStatus GetStatus(string name)
  {
    if (this.wrappers.ContainsKey(name))
    {
      return (vsCommandStatus)IntConstants.fj(4);
    }
    return (vsCommandStatus)IntConstants.fj(0);
  }

  /// <summary>
  /// A registered wrapper must have had SetHandler called, because Invoke calls the handler without
  /// a null check.
  /// </summary>
  public bool TryInvoke(string name)
  {
    if (this.wrappers.ContainsKey(name))
    {
      return this.wrappers[name].Invoke();
    }
    return IntConstants.fj(0) != 0;
  }

  /// <summary>
  /// Each wrapper removes its controls before its command; clearing the dictionary afterwards makes
  /// GetStatus and TryInvoke treat every name as unknown.
  /// </summary>
  public void DeleteAll()
  {
    using (Dictionary<string, CommandWrapper>.ValueCollection.Enumerator enumerator = this.wrappers.Values.GetEnumerator())
    {
      CommandWrapper current;
      while (enumerator.MoveNext())
      {
        current = enumerator.Current;
        current.DeleteAll();
      }
    }
    this.wrappers.Clear();
  }

  public CommandBarPopup AddPopupWithGroup(CommandBar bar, string caption, int position, bool beginGroup)
  {
    CommandBarPopup commandBarPopup = (CommandBarPopup)bar.Controls.Add((MsoControlType)IntConstants.fj(11), Type.Missing, Type.Missing, position, IntConstants.fj(1) != 0);
    commandBarPopup.Caption = caption;
    commandBarPopup.BeginGroup = beginGroup;
    return commandBarPopup;
  }

  public CommandBarPopup AddPopup(CommandBar bar, string caption, int position)
  {
    return this.AddPopupWithGroup(bar, caption, position, IntConstants.fj(0) != 0);
  }

  public CommandBarPopup AddPopupAtEnd(CommandBar bar, string caption)
  {
    // The position is derived from the bar's current control count, so it moves as controls are
    // added.
    return this.AddPopup(bar, caption, bar.Controls.Count + IntConstants.fj(1));
  }

  public CommandBarComboBox AddComboBoxWithGroup(CommandBar bar, string caption, int position, bool beginGroup, MsoControlType controlType)
  {
    CommandBarComboBox commandBarComboBox = (CommandBarComboBox)bar.Controls.Add(controlType, Type.Missing, Type.Missing, position, IntConstants.fj(1) != 0);
    commandBarComboBox.Caption = caption;
    commandBarComboBox.BeginGroup = beginGroup;
    return commandBarComboBox;
  }

  public CommandBarComboBox AddComboBox(CommandBar bar, string caption, int position)
  {
    return this.AddComboBoxWithGroup(bar, caption, position, IntConstants.fj(0) != 0, (MsoControlType)IntConstants.fj(4));
  }

  public CommandBarComboBox AddComboBoxAtEnd(CommandBar bar, string caption)
  {
    return this.AddComboBox(bar, caption, bar.Controls.Count + IntConstants.fj(1));
  }
}
