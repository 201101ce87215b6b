using System.Collections.Generic;

/// <summary>
/// 004's string table: only the keys of the 004 classes that build (the options dialog's names and texts).
/// </summary>
internal static class ResourceStringLoader
{
    private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
    {
        { 34834, "Settings" },
        { 34850, "SettingsFormBase" },
        { 34863, "OK" },
        { 34868, "bottomPanel" },
        { 34878, "cancelButton" },
        { 34887, "Cancel" },
        { 34902, "Reset" },
        { 34909, "Apply" },
        { 34915, "okButton" },
        { 34917, "applyButton" },
        { 34940, "resetButton" },
        { 34955, "Microsoft Sans Serif" },
        { 34970, "Reset settings" },
        { 34984, "Reset all settings to their default values?" },
    };

    internal static string LookupString(int key)
    {
        return strings[key];
    }
}
