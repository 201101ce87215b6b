/*
 * Builds the add-in's menu entries and routes their clicks to the feature commands. A
 * menu-building method adds a settings button to a popup found in the host's context command bar,
 * then appends a new popup to the main menu holding eight feature buttons. The buttons come in
 * four primary/alternate pairs. Each click handler creates a fresh command object from `Package`
 * and calls `ProcessValue`, so no state is carried between clicks. Settings come from the
 * `InsertStatementsSettings` singleton, whose context the static constructor seeds before any
 * instance member runs.
 */
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

using System.Text;


using System.Data;

using SSMSToolsPackFeatures.InsertStatements;

[ComVisible(false)]
public partial class SettingsCommandBarExtender : Quad
{
    #region Variables and Constructor
    /// <summary>
    /// Popup created under the main menu; it stays null until the menu-building method runs, and
    /// every feature button is appended to it there.
    /// </summary>
    private CommandBar SSMSToolsPackMenuBar;

    /// <summary>
    /// Runs once per AppDomain, before the first instance is made or a static member is touched, so
    /// the settings context already holds the version key when any code reads it.
    /// </summary>
    static SettingsCommandBarExtender()
    {
        InsertStatementsSettings.Instance.Context["SSMSToolsPackVersionToCheckFor"] = "5.0.4.0";
    }
    #endregion


    #region Settings
    /// <summary>
    /// Hands the base class the shared singleton, not a new settings object, so every reader sees
    /// the same values and context.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get { return InsertStatementsSettings.Instance; }
    }
    #endregion


    #region Methods

    #region Visual Studio Events
    /// <summary>
    /// UI Event: Adds the settings command to the context menu and creates the menu with the feature commands.
    /// </summary>
    private void CreateSSMSToolsPackMenubarItem()
    {
        // With no context command bar, nothing is built: no settings button, no popup and no
        // feature buttons, and `SSMSToolsPackMenuBar` stays null.
        if (Package.Host.ContextCommandBar != null)
        {
            // Finds an existing popup by its display text within the context command bar; the
            // settings button is placed there rather than in the new popup.
            CommandBar contextBar = Package.Host.Commands.FindPopup(
                Package.Host.ContextCommandBar,
                StringTable.GetString(41215)).CommandBar;

            var commandSettings = Package.Host.Commands.CreateSimpleCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(56427),
                StringTable.GetString(56332),
                StringTable.GetString(56336),
                ConstantLookup.GetInt(36),
                "");
            commandSettings.AddToCommandBar(contextBar);
            // Clicks route to the settings dialog handler, which always returns true.
            commandSettings.AddHandler(new Match2.ClickHandler(this.CommandSettings_Handler));

            CommandBar mainMenuBar = Package.Host.Commands.MainMenuBar;
            // Position `Controls.Count + 1` places the new popup after every control the main menu
            // holds at this moment.
            SSMSToolsPackMenuBar = Package.Host.Commands.AddPopup(
                mainMenuBar,
                StringTable.GetString(56374),
                mainMenuBar.Controls.Count + 1,
                false).CommandBar;

            // Each feature gets a primary and an alternate command. Each command is created first,
            // then its handler is wired, then it is placed in the popup.
            var commandGridCopy = Package.Host.Commands.CreateCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(41914),
                StringTable.GetString(41828),
                StringTable.GetString(41751),
                0,
                "",
                vsCommandStyle.vsCommandStyleText);
            var commandGridCopyAlternate = Package.Host.Commands.CreateCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(56527),
                StringTable.GetString(56554),
                StringTable.GetString(56477),
                0,
                "",
                vsCommandStyle.vsCommandStyleText);
            commandGridCopy.AddHandler(new Match2.ClickHandler(this.CommandGridCopy_Handler));
            // `Controls.Count` is read again on every `AddControl` call, so each button lands
            // after the one added before it. The order of these calls is the menu order: grid
            // copy, insert, results copy, insert offset, each followed by its alternate.
            commandGridCopy.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, false);
            commandGridCopyAlternate.AddHandler(new Match2.ClickHandler(this.CommandGridCopyAlternate_Handler));
            commandGridCopyAlternate.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, false);

            var commandInsert = Package.Host.Commands.CreateCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(41109),
                StringTable.GetString(41128),
                StringTable.GetString(41039),
                0,
                "",
                vsCommandStyle.vsCommandStyleText);
            var commandInsertAlternate = Package.Host.Commands.CreateCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(40976),
                StringTable.GetString(41008),
                StringTable.GetString(41424),
                0,
                "",
                vsCommandStyle.vsCommandStyleText);
            commandInsert.AddHandler(new Match2.ClickHandler(this.CommandInsert_Handler));
            // The first button of the insert, results-copy and insert-offset pairs passes true as
            // the last argument, while the grid-copy pair and every alternate pass false.
            commandInsert.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, true);
            commandInsertAlternate.AddHandler(new Match2.ClickHandler(this.CommandInsertAlternate_Handler));
            commandInsertAlternate.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, false);

            var commandResultsCopy = Package.Host.Commands.CreateCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(41382),
                StringTable.GetString(41287),
                StringTable.GetString(41325),
                0,
                "",
                vsCommandStyle.vsCommandStyleText);
            var commandResultsCopyAlternate = Package.Host.Commands.CreateCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(41249),
                StringTable.GetString(41667),
                StringTable.GetString(41706),
                0,
                "",
                vsCommandStyle.vsCommandStyleText);
            commandResultsCopy.AddHandler(new Match2.ClickHandler(this.CommandResultsCopy_Handler));
            commandResultsCopy.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, true);
            commandResultsCopyAlternate.AddHandler(new Match2.ClickHandler(this.CommandResultsCopyAlternate_Handler));
            commandResultsCopyAlternate.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, false);

            var commandInsertOffset = Package.Host.Commands.CreateCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(41643),
                StringTable.GetString(41547),
                StringTable.GetString(41584),
                0,
                "",
                vsCommandStyle.vsCommandStyleText);
            var commandInsertOffsetAlternate = Package.Host.Commands.CreateCommand(
                vsCommandControlType.vsCommandControlTypeButton,
                StringTable.GetString(41527),
                StringTable.GetString(41936),
                StringTable.GetString(41978),
                0,
                "",
                vsCommandStyle.vsCommandStyleText);
            commandInsertOffset.AddHandler(new Match2.ClickHandler(this.CommandInsertOffset_Handler));
            commandInsertOffset.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, true);
            commandInsertOffsetAlternate.AddHandler(new Match2.ClickHandler(this.CommandInsertOffsetAlternate_Handler));
            commandInsertOffsetAlternate.AddControl(SSMSToolsPackMenuBar, SSMSToolsPackMenuBar.Controls.Count + 1, false);
        }
    }


    /// <summary>
    /// UI Event: Shows the settings dialog.
    /// </summary>
    /// <returns></returns>
    private bool CommandSettings_Handler()
    {
        var win = new InputForm();
        try
        {
            // `ShowDialog` is modal, so the handler does not continue until the form closes.
            win.ShowDialog();
        }
        finally
        {
            // The `finally` block disposes the form even when `ShowDialog` throws, so the form's
            // resources are released on both paths.
            win.Dispose();
        }

        return true;
    }

    /// <summary>
    /// UI Event: Generates the insert script.
    /// </summary>
    /// <param name="text"></param>
    private void CommandGenerateScript_Handler(string text)
    {
        // Unlike the menu handlers, this one takes the table name as text, sets it on the
        // generator, and passes 0 to `ProcessValue` instead of a looked-up constant.
        new InsertScriptGenerator(Package) { TableName = text }.ProcessValue(0);
    }

    private bool CommandGridCopy_Handler()
    {
        // The primary and alternate grid-copy handlers build the same command type. They differ
        // only in the value passed to `ProcessValue`: `ConstantLookup.GetInt(8)` here and
        // `GetInt(7)` for the alternate.
        new GridCopyHandler(Package).ProcessValue(ConstantLookup.GetInt(8));
        return true;
    }

    private bool CommandGridCopyAlternate_Handler()
    {
        new GridCopyHandler(Package).ProcessValue(ConstantLookup.GetInt(7));
        return true;
    }

    private bool CommandInsert_Handler()
    {
        // Same primary/alternate split as the grid-copy pair, applied to
        // `C12InsertStatementsCommand`.
        new C12InsertStatementsCommand(Package).ProcessValue(ConstantLookup.GetInt(8));
        return true;
    }

    private bool CommandInsertAlternate_Handler()
    {
        new C12InsertStatementsCommand(Package).ProcessValue(ConstantLookup.GetInt(7));
        return true;
    }

    private bool CommandResultsCopy_Handler()
    {
        // A new `ResultsCopyCommand` is built per click, so any state it holds lasts only for this
        // call.
        new ResultsCopyCommand(Package).ProcessValue(ConstantLookup.GetInt(8));
        return true;
    }

    private bool CommandResultsCopyAlternate_Handler()
    {
        new ResultsCopyCommand(Package).ProcessValue(ConstantLookup.GetInt(7));
        return true;
    }

    private bool CommandInsertOffset_Handler()
    {
        // The insert-offset pair follows the same 8/7 lookup split. Its return value, like that of
        // every handler here, is true whatever `ProcessValue` does.
        new InsertStatementsOffsetCommand(Package).ProcessValue(ConstantLookup.GetInt(8));
        return true;
    }

    private bool CommandInsertOffsetAlternate_Handler()
    {
        new InsertStatementsOffsetCommand(Package).ProcessValue(ConstantLookup.GetInt(7));
        return true;
    }
    #endregion

    #endregion
}
