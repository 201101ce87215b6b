/// <summary>Texts of the run-custom-script feature.</summary>
internal static class RunCustomScriptStrings
{
    public const string RunCustomScriptFeatureDisabled = "Run Custom Script is disabled. Enable it in the SSMS Tools Pack options.";
}
