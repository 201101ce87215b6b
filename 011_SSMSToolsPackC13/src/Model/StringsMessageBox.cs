/// <summary>Captions of the add-in's message boxes.</summary>
internal static class StringsMessageBox
{
    public const string samMessageBox_Caption_Warning = "SSMS Tools Pack - Warning";
}
