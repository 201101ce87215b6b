/// <summary>
/// The INSERT statements' start: the settings command and the menu of the four command pairs.
/// </summary>
public partial class SettingsCommandBarExtender
{
    protected internal override void Start()
    {
        CreateSSMSToolsPackMenubarItem();
    }
}
