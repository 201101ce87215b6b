/// <summary>Texts of the run-custom-script popups.</summary>
internal static class PopupStrings
{
    public const string RunCustomScriptNoCurrentFileActive = "No query window is active.";
}
