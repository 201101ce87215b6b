/*
 * Registers named commands with the shell through the proffer-commands service and keeps a
 * CommandItem for each, keyed by command name, so ClearCommands can later remove them all. It also
 * adds popups and combo boxes to command bars. AddCommand with seven arguments does the work, and
 * the shorter overloads fill in defaults and delegate to it. Each command name is prefixed with
 * the add-in's ProgID, and a command that already exists under that name is normally removed and
 * re-created rather than reused.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

public sealed class CommandRegistry
{
    /// <summary>
    /// Keyed by the full prefixed command name, so a later AddCommand under the same name replaces
    /// the entry.
    /// </summary>
    private Dictionary<string, CommandItem> commands;

    private VsAddIn addIn;

    public CommandItem AddCommand(vsCommandControlType controlType, string commandName, string text, string tooltip, int bitmapId, string shortcut, vsCommandStyle style)
    {
        IVsProfferCommands3 vsProfferCommands = addIn.GetService2<IVsProfferCommands3>(typeof(SVsProfferCommands));
        // For example, commandName "Create" becomes the ProgID followed by ".Create".
        string name = addIn.AddInInstance.ProgID + "." + commandName;
        Commands2 val = (Commands2)addIn.Dte2.DTE.Commands;
        Command val3 = null;
        // Item throws when no such command exists, which leaves val3 null. When the command does
        // exist, it is removed and val3 is reset to null so it gets re-created. Only if the
        // removal itself throws does val3 keep the existing command, which is then reused without
        // creating a new one or binding a shortcut.
        try
        {
            val3 = val.Item(name);
            vsProfferCommands.RemoveNamedCommand(name);
            val3 = null;
        }
        catch
        {
        }
        if (val3 == null)
        {
            // This is the same group GUID that CommandItem.RemoveCommand uses to find the menu
            // command when it is removed.
            Guid guid = new Guid("{1496a755-94de-11d0-8c3f-00c04fc2aae2}");
            Guid pguidCmdGroup = new Guid(StringTable.fe(8239));
            uint pdwCmdGroup = 0u;
            vsProfferCommands.AddNamedCommand(ref guid, ref pguidCmdGroup, name, out pdwCmdGroup, name, text, tooltip, "", 0u, 0u, 0u, 0u, null);
            val3 = val.Item(name);
            try
            {
                // Binding is skipped for an empty shortcut or one ending in "::". Otherwise, when
                // Bindings returns a non-null array, the current bindings are replaced by the
                // single shortcut string.
                if (shortcut != string.Empty && !shortcut.EndsWith("::"))
                {
                    object[] array = (object[])val3.Bindings;
                    if (array != null)
                    {
                        array = new object[1];
                        array[0] = shortcut;
                        val3.Bindings = array;
                    }
                }
            }
            catch (Exception ex)
            {
                // A binding failure is logged with all seven arguments, and the command is still
                // registered and returned.
                Logger.LogError("Create command but error occured while binding it to shortcut", AppHelpers.DescribeObjects(new object[7] { controlType, commandName, text, tooltip, bitmapId, shortcut, style }), ex);
            }
        }
        OleMenuCommandService menuCommandService = addIn.GetService2<OleMenuCommandService>(typeof(IMenuCommandService));
        CommandItem val4 = new CommandItem(val3, vsProfferCommands, menuCommandService);
        commands[val3.Name] = val4;
        return val4;
    }

    public CommandItem AddCommand(vsCommandControlType controlType, string commandName, string text, string tooltip, int bitmapId, string shortcut)
    {
        return this.AddCommand(controlType, commandName, text, tooltip, bitmapId, shortcut, vsCommandStyle.vsCommandStylePictAndText);
    }

    public CommandItem AddCommand(vsCommandControlType controlType, string commandName, string text, string tooltip)
    {
        return this.AddCommand(controlType, commandName, text, tooltip, 0, "");
    }

    public CommandItem AddCommand(vsCommandControlType controlType, string commandName, string text)
    {
        return this.AddCommand(controlType, commandName, text, "", 0, "");
    }

    public vsCommandStatus QueryStatus(string commandName)
    {
        return vsCommandStatus.vsCommandStatusUnsupported;
    }

    public bool IsSupported(string commandName)
    {
        return false;
    }

    public void ClearCommands()
    {
        // Each item deletes its controls and unregisters its command before the dictionary is
        // emptied.
        foreach (CommandItem value in commands.Values)
        {
            value.RemoveCommand();
        }
        commands.Clear();
    }

    public CommandBarPopup AddPopup(CommandBar commandBar, string caption, int position, bool beginGroup)
    {
        // The final true is the CommandBars Temporary flag, so the popup is not kept after the
        // host application closes.
        CommandBarPopup obj = (CommandBarPopup)commandBar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, position, true);
        obj.Caption = caption;
        obj.BeginGroup = beginGroup;
        return obj;
    }

    public CommandBarPopup AddPopup(CommandBar commandBar, string caption, int position)
    {
        return this.AddPopup(commandBar, caption, position, beginGroup: false);
    }

    public CommandBarPopup AddPopup(CommandBar commandBar, string caption)
    {
        // Count + 1 places the new popup after the last existing control.
        return this.AddPopup(commandBar, caption, commandBar.Controls.Count + 1);
    }

    public CommandBarComboBox AddComboBox(CommandBar commandBar, string caption, int position, bool beginGroup, MsoControlType controlType)
    {
        CommandBarComboBox obj = (CommandBarComboBox)commandBar.Controls.Add(controlType, Type.Missing, Type.Missing, position, true);
        obj.Caption = caption;
        obj.BeginGroup = beginGroup;
        return obj;
    }

    public CommandBarComboBox AddComboBox(CommandBar commandBar, string caption, int position)
    {
        // Defaults to a drop-down control that does not begin a group.
        return this.AddComboBox(commandBar, caption, position, beginGroup: false, MsoControlType.msoControlDropdown);
    }

    public CommandBarComboBox AddComboBox(CommandBar commandBar, string caption)
    {
        return this.AddComboBox(commandBar, caption, commandBar.Controls.Count + 1);
    }

    public CommandRegistry(VsAddIn addIn)
    {
        this.addIn = addIn;
        commands = new Dictionary<string, CommandItem>();
    }
}
