/*
 * Registers named commands with the DTE Commands2 collection and applies optional key bindings.
 * Each returned CommandHandle is kept in a map keyed by the command's full name, and GetStatus and
 * IsCommandChecked answer from that map. ClearCommands empties the map, so every name reports
 * unsupported after it runs. The remaining methods add temporary popup and combo-box controls to a
 * CommandBar.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.CommandBars;
using System;
using EnvDTE80;
using EnvDTE;

public sealed class CommandManager
{
    private Dictionary<string, CommandHandle> commandsByName;
    private AddInContext context;

    public CommandManager(AddInContext context)
    {
        this.context = context;
        commandsByName = new Dictionary<string, CommandHandle>();
    }

    public void RemoveBar(CommandBar bar)
    {
        try
        {
            // Any failure while removing the bar is swallowed.
            context.vf.Commands.RemoveCommandBar(bar);
        }
        catch
        {
        }
    }

    public CommandHandle AddNamedCommand(vsCommandControlType controlType, string name, string buttonText, string tooltip, int bitmapId, string binding, vsCommandStyle style)
    {
        object[] contextGuids = new object[0];
        // The full command name is the ProgID of context.q, then a resource separator string, then
        // name.
        string text = context.q.ProgID + ResourceStringLoader.LookupString(36823) + name;
        Commands2 commands2 = (Commands2)context.vf.DTE.Commands;
        Command command = null;
        try
        {
            // Item throws when no command has that name, which leaves command null. A successful
            // Delete also resets command to null. A command is kept from this block only if Delete
            // itself throws, and in that case the existing command is wrapped instead of being
            // created again.
            command = commands2.Item(text, -1);
            command.Delete();
            command = null;
        }
        catch
        {
        }
        if (command == null)
        {
            command = commands2.AddNamedCommand2(context.q, name, buttonText, tooltip, true, bitmapId, ref contextGuids, (int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled), (int)style, controlType);
            try
            {
                // A binding is applied only when it is non-empty and does not end with the
                // resource suffix. Failures are logged along with all of the call's arguments, and
                // the command is still returned.
                if (binding != string.Empty && !binding.EndsWith(ResourceStringLoader.LookupString(36821)) && command.Bindings != null)
                {
                    command.Bindings = new object[1] { binding };
                }
            }
            catch (Exception e)
            {
                TraceLog.LogException(ResourceStringLoader.LookupString(36808), ArgumentFormatter.k(new object[] { controlType, name, buttonText, tooltip, bitmapId, binding, style }), e);
            }
        }
        CommandHandle result = new CommandHandle(command);
        // The map is keyed by command.Name, so status lookups need the full name. Registering the
        // same name again replaces the earlier handle.
        commandsByName[command.Name] = result;
        return result;
    }

    public CommandHandle AddCommand(vsCommandControlType controlType, string name, string buttonText, string tooltip, int bitmapId, string binding)
    {
        return AddNamedCommand(controlType, name, buttonText, tooltip, bitmapId, binding, vsCommandStyle.vsCommandStylePictAndText);
    }

    public CommandHandle AddCommandWithDefaults(vsCommandControlType controlType, string name, string buttonText, string tooltip)
    {
        return AddCommand(controlType, name, buttonText, tooltip, 0, "");
    }

    public CommandHandle AddSimpleCommand(vsCommandControlType controlType, string name, string buttonText)
    {
        return AddCommand(controlType, name, buttonText, "", 0, "");
    }

    public vsCommandStatus GetStatus(string name)
    {
        if (commandsByName.ContainsKey(name))
        {
            // Only registered names are reported as supported and enabled, and every other name is
            // unsupported.
            return vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
        }
        return vsCommandStatus.vsCommandStatusUnsupported;
    }

    public bool IsCommandChecked(string name)
    {
        if (commandsByName.ContainsKey(name))
        {
            return commandsByName[name].b();
        }
        return false;
    }

    public void ClearCommands()
    {
        foreach (CommandHandle value in commandsByName.Values)
        {
            // e is called on each handle before the map is cleared.
            value.e();
        }
        commandsByName.Clear();
    }

    public CommandBarPopup AddPopup(CommandBar bar, string caption, int position, bool beginGroup)
    {
        // The final true argument adds the control as temporary. Position is 1-based, which is why
        // the AtEnd helpers pass Controls.Count + 1 to append.
        CommandBarPopup obj = (CommandBarPopup)bar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, position, true);
        obj.Caption = caption;
        obj.BeginGroup = beginGroup;
        return obj;
    }

    public CommandBarPopup AddPopupAt(CommandBar bar, string caption, int position)
    {
        return AddPopup(bar, caption, position, false);
    }

    public CommandBarPopup AddPopupAtEnd(CommandBar bar, string caption)
    {
        return AddPopupAt(bar, caption, bar.Controls.Count + 1);
    }

    public CommandBarComboBox AddComboBox(CommandBar bar, string caption, int position, bool beginGroup, MsoControlType controlType)
    {
        // controlType must be a type whose control casts to CommandBarComboBox. AddComboBoxAt
        // passes msoControlDropdown.
        CommandBarComboBox commandBarComboBox = (CommandBarComboBox)bar.Controls.Add(controlType, Type.Missing, Type.Missing, position, true);
        commandBarComboBox.Caption = caption;
        commandBarComboBox.BeginGroup = beginGroup;
        return commandBarComboBox;
    }

    public CommandBarComboBox AddComboBoxAt(CommandBar bar, string caption, int position)
    {
        return AddComboBox(bar, caption, position, false, MsoControlType.msoControlDropdown);
    }

    public CommandBarComboBox AddComboBoxAtEnd(CommandBar bar, string caption)
    {
        return AddComboBoxAt(bar, caption, bar.Controls.Count + 1);
    }
}
