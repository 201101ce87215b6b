/// <summary>The general options (menu position, toolbar, logging, e-mail, log directory).</summary>
internal sealed class EventTarget : SettingsEditorDialog
{
    public EventTarget(C13OptionsPage page)
        : base("SSMS Tools Pack Options", SSMSToolsPackFeatures.General.GeneralSettings.Default())
    {
    }
}
