/// <summary>The Object Explorer custom folders options.</summary>
internal sealed class C13SettingsDialog : SettingsEditorDialog
{
    public C13SettingsDialog()
        : base("Object Explorer Custom Folders Options", SSMSToolsPackFeatures.OeCustomFolders.OeCustomFoldersSettings.Current())
    {
    }
}
