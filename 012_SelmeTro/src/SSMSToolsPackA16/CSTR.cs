/// <summary>
/// The Excel export's message texts.
/// </summary>
internal static class CSTR
{
    public const string MSG_WARN_EXCEL_EXPORT_FEATURE_DISABLED = "Excel export is disabled. Enable it in Tools > Options > SSMS Tools Pack > Excel Export.";

    public const string CAP_EXCEL_EXPORT_FEATURE_DISABLED = "Excel Export";
}
