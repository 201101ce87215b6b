/// <summary>
/// Ids of the Excel export: the menu it goes in, its info command's bitmap, its settings context.
/// </summary>
internal static class SSMSToolsPackIds
{
    public const string CommandBarExcelExportName = "Tools";
    public const int ExcelExportInfoCommandBitmapId = 0;
    public const string ExcelExportSettingsContextKey = "ExcelExportSettingsContext";
    public const string ExcelExportSettingsContextValue = "SSMSToolsPack.ExcelExport";
}
