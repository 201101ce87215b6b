using SSMSToolsPackFeatures.OeCustomFolders;

/// <summary>
/// The Object Explorer custom folders options.
/// </summary>
public class OptionsDialog2 : SettingsPropertyDialog
{
    public OptionsDialog2()
        : base("Object Explorer Custom Folders", OeCustomFoldersSettings.a())
    {
    }
}
