/// <summary>The Object Explorer custom folders options.</summary>
internal sealed class SettingsDialog : SettingsEditorDialog
{
    public SettingsDialog()
        : base("Object Explorer Custom Folders Options", SSMSToolsPackFeatures.OeCustomFolders.OeCustomFoldersSettings.Current())
    {
    }
}
