/// <summary>
/// The licence dialog of a licence checker.
/// </summary>
internal sealed partial class LicenseForm
{
    public LicenseForm(LicenseChecker checker)
    {
        licenseChecker = checker;
        InitializeComponent();
    }
}
