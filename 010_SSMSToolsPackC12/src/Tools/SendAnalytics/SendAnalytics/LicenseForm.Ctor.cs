/// <summary>
/// The licence dialog of a licence checker.
/// </summary>
internal sealed partial class LicenseForm
{
    public LicenseForm(C12LicenseChecker checker)
    {
        licenseChecker = checker;
        InitializeComponent();
    }
}
