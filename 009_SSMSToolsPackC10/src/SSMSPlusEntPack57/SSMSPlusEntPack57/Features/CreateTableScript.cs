/*
 * Adds the pack's commands to the host's menus when a code context exists, and routes each click
 * to a feature class. CreateMenu puts one info command on a command bar in the code context. It
 * then creates a popup under the Tools menu, keeps it in menuBar, and appends eight commands to it
 * in pairs. Every click handler builds a new feature object from hostExtender and calls
 * DocumentAccess with table entry 18 or 19, so the two commands in a pair differ only in that
 * argument. The handlers then return a flag read from table entry 1. Settings hands the base class
 * the object from InsertStatementsSettings.GetDefault.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.CommandBars;

[ComVisibleAttribute(false)]
public class CommandPackHost : Twin
{
    /// <summary>
    /// Set in CreateMenu to the popup under the Tools menu, and used there as the target of every
    /// grid, cell, statement and row command; it stays null until that popup exists.
    /// </summary>
    CommandBar menuBar;

    /// <summary>
    /// No settings object is built here; the base class gets whatever
    /// InsertStatementsSettings.GetDefault returns, even though this class also hosts the grid,
    /// cell and row commands.
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetDefault();
        }
    }

    void CreateMenu()
    {
        // When the host has no code context, nothing is registered at all: no command bar, no
        // popup and no command, and menuBar stays null.
        if (this.hostExtender.host.codeContext != null)
        {
            var codeContextMenuBar = this.hostExtender.host.hostCommands.AddCommandBar(this.hostExtender.host.codeContext, StringLookup.Get(59659)).CommandBar;

            // The info command goes only on the code-context command bar created just above, not
            // on the Tools popup.
            var infoCommand = this.hostExtender.host.hostCommands.AddCommand((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(60915), StringLookup.Get(60908), StringLookup.Get(60888), ResourceTables.IntAt(28), "");
            infoCommand.AddToCommandBar(codeContextMenuBar);
            infoCommand.AddEventHandler(new Binding.ClickHandler(this.ShowInfoDialog));

            CommandBar toolsMenu = this.hostExtender.host.hostCommands.toolsMenu;
            // The popup's position is the Tools menu's control count at this moment plus table
            // entry 1, so where it lands depends on what the Tools menu already holds.
            this.menuBar = this.hostExtender.host.hostCommands.AddPopup(toolsMenu, StringLookup.Get(60831), toolsMenu.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(0) != 0).CommandBar;

            // Each pair is built with the same control type, style and numeric arguments, and
            // differs only in its looked-up strings and in the handler it is wired to.
            var gridExportCommand = this.hostExtender.host.hostCommands.Add((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(60494), StringLookup.Get(60560), StringLookup.Get(60643), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));
            var gridExportSecondCommand = this.hostExtender.host.hostCommands.Add((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(60731), StringLookup.Get(60702), StringLookup.Get(60777), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));
            gridExportCommand.AddEventHandler(new Binding.ClickHandler(this.RunGridExport));
            // The position is read from menuBar.Controls.Count on each call, so each item goes
            // after the ones already added. The order of these AddToToolBar calls is therefore the
            // order of the popup's items, and moving a block moves its items.
            gridExportCommand.AddToToolBar(this.menuBar, this.menuBar.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(0) != 0);
            gridExportSecondCommand.AddEventHandler(new Binding.ClickHandler(this.RunGridExportSecond));
            gridExportSecondCommand.AddToToolBar(this.menuBar, this.menuBar.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(0) != 0);

            var insertCellCommand = this.hostExtender.host.hostCommands.Add((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(59745), StringLookup.Get(59740), StringLookup.Get(59835), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));
            var insertCellSecondCommand = this.hostExtender.host.hostCommands.Add((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(59876), StringLookup.Get(59844), StringLookup.Get(59940), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));
            insertCellCommand.AddEventHandler(new Binding.ClickHandler(this.RunInsertCell));
            // The first command of the cell, statements and row pairs passes a last flag built
            // from entry 1, while its partner and both grid commands use entry 0. Keep this in
            // mind when copying a line from one pair to another.
            insertCellCommand.AddToToolBar(this.menuBar, this.menuBar.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(1) != 0);
            insertCellSecondCommand.AddEventHandler(new Binding.ClickHandler(this.RunInsertCellSecond));
            insertCellSecondCommand.AddToToolBar(this.menuBar, this.menuBar.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(0) != 0);

            var insertStatementsCommand = this.hostExtender.host.hostCommands.Add((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(60229), StringLookup.Get(60322), StringLookup.Get(60296), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));
            var insertStatementsSecondCommand = this.hostExtender.host.hostCommands.Add((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(60356), StringLookup.Get(60454), StringLookup.Get(60529), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));
            insertStatementsCommand.AddEventHandler(new Binding.ClickHandler(this.RunInsertStatements));
            insertStatementsCommand.AddToToolBar(this.menuBar, this.menuBar.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(1) != 0);
            insertStatementsSecondCommand.AddEventHandler(new Binding.ClickHandler(this.RunInsertStatementsSecond));
            insertStatementsSecondCommand.AddToToolBar(this.menuBar, this.menuBar.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(0) != 0);

            var insertRowCommand = this.hostExtender.host.hostCommands.Add((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(59986), StringLookup.Get(60082), StringLookup.Get(60059), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));
            var insertRowSecondCommand = this.hostExtender.host.hostCommands.Add((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.Get(60118), StringLookup.Get(60219), StringLookup.Get(60165), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));
            insertRowCommand.AddEventHandler(new Binding.ClickHandler(this.RunInsertRow));
            insertRowCommand.AddToToolBar(this.menuBar, this.menuBar.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(1) != 0);
            insertRowSecondCommand.AddEventHandler(new Binding.ClickHandler(this.RunInsertRowSecond));
            insertRowSecondCommand.AddToToolBar(this.menuBar, this.menuBar.Controls.Count + ResourceTables.IntAt(1), ResourceTables.IntAt(0) != 0);
        }
    }

    /// <summary>
    /// ShowDialog blocks until the dialog closes, and the using block then disposes the form. The
    /// returned flag is the same entry-1 value that every click handler returns.
    /// </summary>
    bool ShowInfoDialog()
    {
        using (var dialog = new InfoDialog())
        {
            dialog.ShowDialog();
        }

        return ResourceTables.IntAt(1) != 0;
    }

    /// <summary>
    /// This builds an InsertScriptWriter from the host extender and calls DocumentAccess with entry
    /// 0, unlike the handlers, which use entries 18 and 19.
    /// </summary>
    void RunInsertScript(string commandName)
    {
        new InsertScriptWriter(this.hostExtender).DocumentAccess(ResourceTables.IntAt(0));
    }

    /// <summary>
    /// Each click creates a new GridExportCommand, so no command state carries over between clicks.
    /// This handler passes entry 18, and its partner below passes entry 19.
    /// </summary>
    bool RunGridExport()
    {
        new GridExportCommand(this.hostExtender).DocumentAccess(ResourceTables.IntAt(18));

        return ResourceTables.IntAt(1) != 0;
    }

    bool RunGridExportSecond()
    {
        new GridExportCommand(this.hostExtender).DocumentAccess(ResourceTables.IntAt(19));

        return ResourceTables.IntAt(1) != 0;
    }

    /// <summary>
    /// This matches the grid handlers, with InsertCellCommand as the worker class.
    /// </summary>
    bool RunInsertCell()
    {
        new InsertCellCommand(this.hostExtender).DocumentAccess(ResourceTables.IntAt(18));

        return ResourceTables.IntAt(1) != 0;
    }

    bool RunInsertCellSecond()
    {
        new InsertCellCommand(this.hostExtender).DocumentAccess(ResourceTables.IntAt(19));

        return ResourceTables.IntAt(1) != 0;
    }

    /// <summary>
    /// This is the same pattern with InsertStatementsCopier.
    /// </summary>
    bool RunInsertStatements()
    {
        new InsertStatementsCopier(this.hostExtender).DocumentAccess(ResourceTables.IntAt(18));

        return ResourceTables.IntAt(1) != 0;
    }

    bool RunInsertStatementsSecond()
    {
        new InsertStatementsCopier(this.hostExtender).DocumentAccess(ResourceTables.IntAt(19));

        return ResourceTables.IntAt(1) != 0;
    }

    /// <summary>
    /// This is the same pattern with InsertRowCommand. It is the last pair appended to the popup,
    /// so it appears at the bottom.
    /// </summary>
    bool RunInsertRow()
    {
        new InsertRowCommand(this.hostExtender).DocumentAccess(ResourceTables.IntAt(18));

        return ResourceTables.IntAt(1) != 0;
    }

    bool RunInsertRowSecond()
    {
        new InsertRowCommand(this.hostExtender).DocumentAccess(ResourceTables.IntAt(19));

        return ResourceTables.IntAt(1) != 0;
    }
}
