using System.Configuration;
using EnvDTE80;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class RunScriptPackage : Quad
{
    static RunScriptPackage()
    {
        RunScriptOnMultipleTargetsSettings.Instance().Context[StringTable.fi(36057)] = StringTable.fi(36067);
    }

    public override ApplicationSettingsBase Settings { get { return RunScriptOnMultipleTargetsSettings.Instance(); } }

    private void Initialize()
    {
        if (null != base.b.z.h)
        {
            // Create the command for the menu item.
            Match2 menuCommand = base.b.z.m.d(
                vsCommandControlType.vsCommandControlTypeButton, "SSMSTPRunScriptOnMultipleTargets", "Run Script On Multiple Targets",
                "Run a script on multiple databases, keeping a running total of the time spent.",
                0, "", vsCommandStyle.vsCommandStyleText);
            menuCommand.a(new Match2.ClickHandler(this.ActivateRunScriptOnMultipleTargetsWindow));

            // add the command at the end of the menu
            menuCommand.d(base.b.z.j, base.b.z.j.Controls.Count + 1, true);
        }
    }
}
