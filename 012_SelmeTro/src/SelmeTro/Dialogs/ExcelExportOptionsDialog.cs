using SSMSToolsPackFeatures.ExcelExport;

/// <summary>
/// The Excel export options.
/// </summary>
public class ExcelExportOptionsDialog : SettingsPropertyDialog
{
    public ExcelExportOptionsDialog()
        : base("Excel Export", ExcelExportSettings.Instance())
    {
    }
}
