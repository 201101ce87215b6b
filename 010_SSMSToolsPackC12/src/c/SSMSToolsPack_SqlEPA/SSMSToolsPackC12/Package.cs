/*
 * Adds a SQLEPA performance-check command to the host's menu bar, context menu and, when toolbars
 * exist, its own toolbar with a mode-selector combo. Clicking the command calls RunAnalysis, and
 * the combo opens a dialog that is handed RunAnalysis as its callback. Settings come from the
 * shared EPACustomSettings instance, whose Context entry the static constructor fills in.
 */
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.SqlEPA;

[ComVisible(false)]
public partial class SSMSToolsPackPackage : Quad
{
    static SSMSToolsPackPackage()
    {
        // Runs once, before the type is first used, so the settings context entry is set before
        // any command runs.
        EPACustomSettings.Instance().Context[StringTable.Get(18531)] = StringTable.Get(18549);
    }

    private void CreateCommands()
    {
        Match2 commandControl = base.Host.Commands.Builder.CreateButton(vsCommandControlType.vsCommandControlTypeButton, "SSMSToolsPack.SSMSToolsPackC.SqlEPA.Cmd", "sqlEPAPackage290", "SQLEPA - Check current query or selected text for performance issues", 0, "", vsCommandStyle.vsCommandStyleText);
        commandControl.AddControl(base.Host.Commands.MenuBar, 2, true).Enabled = false;
        commandControl.SetClickHandler(new Match2.ClickHandler(this.RunAnalysis));
        commandControl.AddTo(base.Host.Commands.ContextMenu);
        // With no toolbars, the command stays on the menu bar and context menu only.
        if (base.Host.Commands.Toolbars != null)
        {
            CommandBar drawingToolbar = base.Host.Commands.Builder.CreateToolbar(base.Host.Commands.Toolbars, "SSMSToolsPack.SqlEPA.EPAModeSelectorCombo").CommandBar;
            Match2 comboxBox = base.Host.Commands.Builder.CreateCombo(vsCommandControlType.vsCommandControlTypeButton, "SSMSToolsPackCmd.SqlEPA.ModeSelector", "SSMSToolsPack.SqlEPA.ModeSelector", "SSMSToolsPack.SqlEPA.ModeSelector", 229, "");
            comboxBox.AddTo(drawingToolbar);
            comboxBox.SetClickHandler(new Match2.ClickHandler(this.ShowSettingsDialog));
            commandControl.AddTo(drawingToolbar);
        }
    }

    public override ApplicationSettingsBase Settings
    {
        get { return EPACustomSettings.Instance(); }
    }

    private bool ShowSettingsDialog()
    {
        // The dialog gets RunAnalysis as its callback, and the using block disposes it after the
        // modal dialog closes.
        using (var e = new KeyInputControl(new Match2.ClickHandler(this.RunAnalysis)))
        {
            e.ShowDialog();
        }
        return true;
    }

    private bool RunAnalysis()
    {
        // When disabled, the user is warned and false is returned, the only false result here.
        if (!EPACustomSettings.Instance().Enabled)
        {
            MessageBox.Show(C12Link.MainWindow, "EPA Not enabled", "SSMSToolsPack - Query execution plan analyzer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        var builder = this.GetPlanTreeBuilder();
        // A null builder ends the call quietly with true and shows no message.
        if (builder == null)
            return true;

        builder.Build();
        return true;
    }
}
