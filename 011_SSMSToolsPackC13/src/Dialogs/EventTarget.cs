/// <summary>The general options (menu position, toolbar, logging, e-mail, log directory).</summary>
internal sealed class EventTarget : SettingsEditorDialog
{
    public EventTarget(OptionsPage page)
        : base("SSMS Tools Pack Options", SSMSToolsPackFeatures.General.GeneralSettings.GetInstance())
    {
    }
}
