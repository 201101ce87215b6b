/// <summary>The replacement texts (key/value pairs replaced in templates and scripts).</summary>
internal sealed class BindingCompleteHost : SettingsEditorDialog
{
    public BindingCompleteHost(ReplacementSettings replacementSettings)
        : base("Replacement Texts Options", SSMSToolsPackFeatures.ReplacementTexts.GlobalReplacementTextsSettings.Instance())
    {
    }
}
