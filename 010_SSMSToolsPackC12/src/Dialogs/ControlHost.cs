/// <summary>
/// The options of the grid data windows (maximum cells, decimal places, top-N values).
/// </summary>
public class ControlHost : C12SettingsDialog
{
    public ControlHost()
        : base("SSMS Tools Pack - Grid Data Operations Options", SSMSToolsPackFeatures.GridDataOperations.C12GridDataOperationsSettings.Default())
    {
    }
}
