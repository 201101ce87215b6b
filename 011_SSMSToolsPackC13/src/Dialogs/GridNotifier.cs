/// <summary>The grid data operations options (cells limit, top N, decimals).</summary>
internal sealed class GridNotifier : SettingsEditorDialog
{
    public GridNotifier()
        : base("Grid Data Operations Options", SSMSToolsPackFeatures.GridDataOperations.GridDataOperationsSettings.Default())
    {
    }
}
