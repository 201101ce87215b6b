/*
 * Creates named commands through the shell's IVsProfferCommands3 service and keeps a
 * CommandMenuItem for each in a dictionary. Status queries and invoke requests are answered from
 * that dictionary. AddCommand first removes any command already registered under the same full
 * name, then adds a fresh one and may set a key binding. The command-bar helpers look up built-in
 * bars by name and add temporary toolbars, popups and combo boxes. DisposeCommands takes every
 * cached item off its menu and empties the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Reflection;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
public sealed class CommandRegistry
{
    /// <summary>
    /// Keyed by the DTE command's full name, so adding the same name again replaces the earlier
    /// entry.
    /// </summary>
    private Dictionary<string, CommandMenuItem> _controls;
    private AddInConnector _extensionState;
    public CommandRegistry(AddInConnector extensionState)
    {
        _extensionState = extensionState;
        _controls = new Dictionary<string, CommandMenuItem>();
    }
    public CommandMenuItem AddCommand(vsCommandControlType controlType, string name, string label, string executeHandler, int index, string bindings, vsCommandStyle style)
    {
        string commandName = null;
        Commands2 commands = null;
        IVsProfferCommands3 iprofferCommands3 = null;
        CommandMenuItem c = null;

        var objArray = new object[0];
        iprofferCommands3 = _extensionState.GetManagedService<IVsProfferCommands3>(typeof(SVsProfferCommands));
        commands = (Commands2)_extensionState.Dte2.DTE.Commands;
        // The full name is the add-in ProgID, a dot, then the short name; for example, ProgID
        // "A.B" with name "Run" gives "A.B.Run".
        commandName = _extensionState.AddInInstance2.ProgID + "." + name;

        Command command = null;
        // Commands.Item throws when no command has this name, and the empty catch treats that as
        // nothing to remove. When the command does exist it is removed and the reference is
        // cleared, so the block below always re-creates it.
        try
        {
            command = commands.Item(commandName, -1);
            iprofferCommands3.RemoveNamedCommand(commandName);
            command = null; /* Reset */
        }
        catch
        {
        }

        if (command == null)
        {
            Guid guidCmdGroup = new Guid("bc3ad4b2-9ca4-42ee-897b-1d5f5897f241");
            Guid guidTextEditorFactory = new Guid("8B382828-6202-11D1-8870-0000F87579D2");
            uint commandId = 0;
            iprofferCommands3.AddNamedCommand(ref guidCmdGroup, ref guidTextEditorFactory, commandName, out commandId, commandName, label, executeHandler, "", 0, 0, 0, 0, null);
            command = commands.Item(commandName, -1);
            try
            {
                // A binding is applied only when it is given, does not end in "Global", and the
                // command already reports a bindings array. The new array holds just this one
                // binding and replaces any others.
                if (bindings != string.Empty)
                {
                    if (bindings.EndsWith("Global") == false)
                    {
                        objArray = (object[])command.Bindings;
                        if (objArray != null)
                        {
                            objArray = new object[1];
                            objArray[0] = bindings;
                            command.Bindings = objArray;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A binding failure is logged with all the arguments and does not stop
                // registration of the command.
                TraceLogger.LogException("Failed to create named command", AppHelpers.DescribeObjects(new object[] { controlType, name, label, executeHandler, index, bindings, style }), e);
            }
        }

        /* Cache commandbar/menu items for deletion in the future */
        var mc = _extensionState.GetManagedService<OleMenuCommandService>(typeof(IMenuCommandService));
        // The menu command service is handed to the item so it can later be taken off its menu.
        c = new CommandMenuItem(command, iprofferCommands3, mc);
        _controls[command.Name] = c;

        return c;
    }
    public CommandMenuItem AddCommand(vsCommandControlType controlType, string name, string label, string executeHandler, int index, string bindings)
    {
        return this.AddCommand(controlType, name, label, executeHandler, index, bindings, vsCommandStyle.vsCommandStylePictAndText);
    }
    public CommandMenuItem AddCommand(vsCommandControlType controlType, string name, string label, string executeHandler)
    {
        return this.AddCommand(controlType, name, label, executeHandler, 0, "");
    }
    public CommandMenuItem AddCommand(vsCommandControlType controlType, string name, string label)
    {
        return this.AddCommand(controlType, name, label, "", 0, "");
    }
    public vsCommandStatus QueryStatus(string name)
    {
        if (_controls.ContainsKey(name))
        {
            // Registered names report Supported and Enabled; any other name reports Unsupported.
            return vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
        }
        return vsCommandStatus.vsCommandStatusUnsupported;
    }
    public bool IsCommandSupported(string name)
    {
        return _controls.ContainsKey(name);
    }
    public bool TryInvoke(string name)
    {
        if (_controls.ContainsKey(name))
        {
            // The result comes from the item's own Invoke, while an unknown name gives false
            // without throwing.
            return _controls[name].Invoke();
        }
        return false;
    }
    private CommandBars Bars
    {
        get { return (CommandBars)_extensionState.Dte2.CommandBars; }
    }
    public CommandBar MainMenu
    {
        get { return Bars["MenuBar"]; }
    }
    public CommandBar ToolsMenu
    {
        get { return Bars["Tools"]; }
    }
    public CommandBar ContextMenu
    {
        get { return Bars["Code Window"]; }
    }
    public CommandBar ToolsContextMenu
    {
        get { return Bars["Results Grid"]; }
    }
    public CommandBar EditorContextMenu
    {
        get { return Bars["SQL Files Editor Context"]; }
    }
    public CommandBar AddToolBar(string name, int position)
    {
        // The final true makes the bar temporary, and Type.Missing leaves the menu-bar argument at
        // its default.
        return (CommandBar)Bars.Add(name, position, System.Type.Missing, true);
    }
    public void DisposeCommands()
    {
        // Each cached item removes itself from its menu. Clearing the cache afterwards makes later
        // status queries report these names as Unsupported.
        foreach (var c in _controls.Values)
        {
            c.RemoveFromMenu();
        }
        _controls.Clear();
    }

    public CommandBarPopup AddPopup(CommandBar commandBar, string name, int index, bool beginGroup)
    {
        // The index is passed as the Before position, and the control is added as temporary.
        CommandBarPopup menu = (CommandBarPopup)commandBar.Controls.Add(MsoControlType.msoControlPopup, System.Type.Missing, System.Type.Missing, index, true);
        menu.Caption = name;
        menu.BeginGroup = beginGroup;
        return menu;
    }
    public CommandBarPopup AddPopup(CommandBar commandBar, string name, int index)
    {
        return this.AddPopup(commandBar, name, index, false);
    }
    public CommandBarPopup AddPopup(CommandBar commandBar, string name)
    {
        // Count + 1 places the new popup after the last existing control.
        return this.AddPopup(commandBar, name, commandBar.Controls.Count + 1);
    }
    public CommandBarComboBox AddComboBox(CommandBar commandBar, string name, int index, bool beginGroup, MsoControlType style)
    {
        CommandBarComboBox combo = (CommandBarComboBox)commandBar.Controls.Add(style, System.Type.Missing, System.Type.Missing, index, true);
        combo.Caption = name;
        combo.BeginGroup = beginGroup;
        return combo;
    }
    public CommandBarComboBox AddComboBox(CommandBar commandBar, string name, int index)
    {
        return this.AddComboBox(commandBar, name, index, false, MsoControlType.msoControlDropdown);
    }
    public CommandBarComboBox AddComboBox(CommandBar commandBar, string name)
    {
        // Count + 1 appends the combo box after the existing controls, using the dropdown style
        // and no group separator.
        return this.AddComboBox(commandBar, name, commandBar.Controls.Count + 1);
    }
}
