/// <summary>The Excel export options.</summary>
internal sealed class LinkPanel : SettingsEditorDialog
{
    public LinkPanel()
        : base("Excel Export Options", SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance())
    {
    }
}
