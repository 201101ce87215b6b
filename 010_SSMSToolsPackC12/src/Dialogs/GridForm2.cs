/// <summary>
/// The Object Explorer custom folders (their XML) and whether they are shown.
/// </summary>
public class GridForm2 : C12SettingsDialog
{
    public GridForm2()
        : base("SSMS Tools Pack - Object Explorer Custom Folders", SSMSToolsPackFeatures.OeCustomFolders.C12OeCustomFoldersSettings.Default())
    {
    }
}
