using SSMSToolsPackFeatures.OeCustomFolders;

/// <summary>
/// The Object Explorer custom folders options.
/// </summary>
public class CustomFoldersOptionsDialog : SettingsPropertyDialog
{
    public CustomFoldersOptionsDialog()
        : base("Object Explorer Custom Folders", SelmeTroOeCustomFoldersSettings.a())
    {
    }
}
