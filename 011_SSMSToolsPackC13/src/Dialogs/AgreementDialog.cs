/// <summary>The licence notice shown when a full licence is installed.</summary>
internal sealed class AgreementDialog : SettingsEditorDialog
{
    public AgreementDialog(LicenseChecker checker)
        : base("SSMS Tools Pack - License", SSMSToolsPackFeatures.Licensing.LicensingSettings.GetInstance())
    {
    }
}
