using SSMSToolsPackFeatures.ExcelExport;

/// <summary>
/// The Excel export options.
/// </summary>
public class InfoDialog : SettingsPropertyDialog
{
    public InfoDialog()
        : base("Excel Export", ExcelExportSettings.GetInstance())
    {
    }
}
