/*
 * Connects command and menu code to the Visual Studio automation model. PackageAddIn supplies an
 * AddIn object whose identity comes from attributes of a given type and its assembly.
 * CommandRegistry uses that add-in's ProgID to give commands full names and registers each one
 * through the shell's command proffer service. It optionally binds a key, wraps the command with
 * the menu command service in a CommandMenuItem, and keeps it by name until DisposeCommands
 * unregisters them all. The registry also adds popup and combo box controls to command bars.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;

public class PackageAddIn : AddIn
{
    private bool _connected;
    private string _description;
    private DTE _dte;
    private string _guid;
    private string _name;
    private object _object;
    private string _progID;
    private string _satelliteDllPath;
    /// <summary>
    /// Single throws unless the type carries exactly one ProgId attribute and exactly one Guid
    /// attribute, inherited ones included. The name joins a fixed prefix with the assembly version,
    /// so a null version leaves just the prefix. The description embeds the current year, and the
    /// add-in starts out connected.
    /// </summary>
    public PackageAddIn(DTE app, Type addInType)
    {
        DTE = app;
        ProgID = addInType.GetCustomAttributes(typeof(ProgIdAttribute), true).OfType<ProgIdAttribute>().Single().Value;
        Guid = addInType.GetCustomAttributes(typeof(GuidAttribute), true).OfType<GuidAttribute>().Single().Value;
        Name = "SSMSToolsPackB13_" + addInType.Assembly.GetName().Version?.ToString();
        Description = "SSMS Tools Pack 18.5 version B13 Add-In for SQL Server Management Studio. Copyright " + DateTime.Now.Year + ".";
        Connected = true;
    }

    public AddIns Collection => null;

    public bool Connected
    {
        get
        {
            return _connected;
        }
        set
        {
            _connected = value;
        }
    }

    public string Description
    {
        get
        {
            return _description;
        }
        set
        {
            _description = value;
        }
    }

    /// <summary>
    /// DTE, Guid, Name and ProgID are set only in the constructor, while Connected, Description and
    /// Object stay writable.
    /// </summary>
    public DTE DTE
    {
        get
        {
            return _dte;
        }
        private set
        {
            _dte = value;
        }
    }

    public string Guid
    {
        get
        {
            return _guid;
        }
        private set
        {
            _guid = value;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
        private set
        {
            _name = value;
        }
    }

    public object Object
    {
        get
        {
            return _object;
        }
        set
        {
            _object = value;
        }
    }

    public string ProgID
    {
        get
        {
            return _progID;
        }
        private set
        {
            _progID = value;
        }
    }

    public string SatelliteDllPath => _satelliteDllPath;

    public void Remove()
    {
    }
}

/// <summary>
/// Records each command it registers, keyed by command name, so that all of them can be
/// unregistered together.
/// </summary>
public sealed class CommandRegistry
{
    private Dictionary<string, CommandMenuItem> _commands;
    private DteHost _package;
    public CommandRegistry(DteHost package)
    {
        _package = package;
        _commands = new Dictionary<string, CommandMenuItem>();
    }
    /// <summary>
    /// Builds the full name as ProgID + ".Command." + name; for example, ProgID "P" and name "Run"
    /// give "P.Command.Run". Returns a wrapper for the newly registered command, or for the
    /// existing one when its removal failed.
    /// </summary>
    public CommandMenuItem AddCommand(vsCommandControlType controlType, String name, String caption, String tooltip, int bitmapId, String resourceFile, vsCommandStyle style)
    {
        string commandname = _package.AddIn.ProgID + ".Command." + name;
        var cmds = (Commands2)_package.Application.DTE.Commands;
        var cmdsProffer = _package.GetService<IVsProfferCommands3>(typeof(SVsProfferCommands));
        Command cmd = null;
        // remove any old command that might be hanging around
        try
        {
            // Item throws when no command has that name, which leaves cmd null. When a command
            // exists it is removed and cmd is reset, so registration below runs. If
            // RemoveNamedCommand throws, cmd keeps the old command and registration is skipped.
            cmd = cmds.Item(commandname, -1);
            cmdsProffer.RemoveNamedCommand(commandname);
            cmd = null;
        }
        catch
        {
        }
        if (cmd == null)
        {
            // register with VS
            Guid cmdSet = new Guid("1496A755-94DE-11D0-8C3F-00C04FC2AAE2");
            Guid category = new Guid(ResourceDecryptor.LookupString(26538));
            uint cmdId = 0;
            // The proffer service assigns cmdId. The command is then fetched again by name to get
            // the automation Command object, which the bindings and the wrapper need.
            cmdsProffer.AddNamedCommand(ref cmdSet, ref category, commandname, out cmdId, commandname, caption,
                tooltip, "", 0, 0, 0, 0, null);
            // load it back
            cmd = cmds.Item(commandname, -1);
            try
            {
                // associate the keybinding
                if (resourceFile != string.Empty)
                {
                    // resourceFile carries the key binding text, so an empty value or one ending
                    // in "*" leaves the command unbound. Only a non-null current Bindings array is
                    // replaced, and it becomes an array holding just this value.
                    if (!resourceFile.EndsWith("*"))
                    {
                        object[] bindings = (object[])cmd.Bindings;
                        if (bindings != null)
                        {
                            bindings = new object[1];
                            bindings[0] = resourceFile;
                            cmd.Bindings = bindings;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Binding failures are logged with every argument and are not rethrown, so the
                // command is still wrapped and returned.
                TraceLog.LogError(
                    "CommandRegistry::AddCommand(vsCommandControlType {0}, String {1}, String {2}, String {3}, int {4}, String {5}, vsCommandStyle {6}",
                    Formatter.FormatArguments(new object[] { controlType, name, caption, tooltip, bitmapId, resourceFile, style }), ex);
            }
        }

        OleMenuCommandService mcs = _package.GetService<OleMenuCommandService>(typeof(IMenuCommandService));

        var c = new CommandMenuItem(cmd, cmdsProffer, mcs);
        // A later registration under the same name replaces the earlier dictionary entry.
        _commands[cmd.Name] = c;
        return c;
    }
    /// <summary>
    /// Fixes the style to picture-and-text.
    /// </summary>
    public CommandMenuItem AddCommandDefaultStyle(vsCommandControlType controlType, String name, String caption, String tooltip, int bitmapId, String resourceFile)
    {
        return AddCommand(controlType, name, caption, tooltip, bitmapId, resourceFile, vsCommandStyle.vsCommandStylePictAndText);
    }
    /// <summary>
    /// Passes bitmap 0 and an empty resourceFile, so no key binding is attempted.
    /// </summary>
    public CommandMenuItem AddCommandWithText(vsCommandControlType controlType, String name, String caption, String tooltip)
    {
        return AddCommandDefaultStyle(controlType, name, caption, tooltip, 0, "");
    }
    /// <summary>
    /// Also passes an empty tooltip.
    /// </summary>
    public CommandMenuItem AddCommandMinimal(vsCommandControlType controlType, String name, String caption)
    {
        return AddCommandDefaultStyle(controlType, name, caption, "", 0, "");
    }
    /// <summary>
    /// Reports Unsupported for every name, whatever has been registered.
    /// </summary>
    public EnvDTE.vsCommandStatus GetCommandStatus(string commandName)
    {
        return vsCommandStatus.vsCommandStatusUnsupported;
    }

    /// <summary>
    /// Answers false for every name.
    /// </summary>
    public bool IsCommandSupported(string commandName)
    {
        return false;
    }

    /// <summary>
    /// Clearing after unregistering means a second call does nothing.
    /// </summary>
    public void DisposeCommands() // clean-up any commands registered
    {
        foreach (CommandMenuItem cmd in _commands.Values)
        {
            cmd.Unregister();
        }
        _commands.Clear();
    }
    public CommandBarPopup AddPopup(CommandBar bar, string caption, int position, bool isBeginGroup)
    {
        // The last argument to Controls.Add marks the control as temporary, and position is the
        // index the control is inserted before.
        var popup = (CommandBarPopup)bar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, position, true);
        popup.Caption = caption;
        popup.BeginGroup = isBeginGroup;
        return popup;
    }
    public CommandBarPopup AddPopupAt(CommandBar bar, string caption, int position)
    {
        return AddPopup(bar, caption, position, false);
    }
    public CommandBarPopup AddPopupAtEnd(CommandBar bar, string caption)
    {
        // Count + 1 places the popup after the last control; for example, a bar with 5 controls
        // gets position 6.
        return AddPopupAt(bar, caption, bar.Controls.Count + 1);
    }
    /// <summary>
    /// The new control is cast to CommandBarComboBox, so type must be a combo-style control or the
    /// cast fails.
    /// </summary>
    public CommandBarComboBox AddComboBox(CommandBar bar, string caption, int position, bool isBeginGroup, Microsoft.VisualStudio.CommandBars.MsoControlType type)
    {
        var combo = (CommandBarComboBox)bar.Controls.Add(type, Type.Missing, Type.Missing, position, true);
        combo.Caption = caption;
        combo.BeginGroup = isBeginGroup;
        return combo;
    }
    public CommandBarComboBox AddComboBoxAt(CommandBar bar, string caption, int position)
    {
        // Always uses the drop-down control type and starts no group.
        return AddComboBox(bar, caption, position, false, MsoControlType.msoControlDropdown);
    }

    public CommandBarComboBox AddComboBoxAtEnd(CommandBar bar, string caption)
    {
        // Uses the same end-of-bar position as AddPopupAtEnd.
        return AddComboBoxAt(bar, caption, bar.Controls.Count + 1);
    }

}
