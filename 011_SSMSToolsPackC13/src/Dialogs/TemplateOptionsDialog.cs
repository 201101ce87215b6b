/// <summary>The new-query template options (the template text and the caret position).</summary>
internal sealed class TemplateOptionsDialog : SettingsEditorDialog
{
    public TemplateOptionsDialog(ReplacementSettings replacementSettings)
        : base("New Query Template Options", SSMSToolsPackFeatures.NewQueryTemplate.NewQueryTemplateSettings.Current())
    {
    }
}
