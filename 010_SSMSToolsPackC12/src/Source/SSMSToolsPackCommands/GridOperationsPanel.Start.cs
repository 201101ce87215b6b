using System.Collections.Generic;

/// <summary>
/// The grid data operations' start: its commands and tool windows, the grids it already follows, and the hooks on
/// results grids being shown and destroyed (the query window's results pane raises them).
/// </summary>
public partial class GridOperationsPanel
{
    protected internal override void Start()
    {
        registeredWithGrid = new List<int>();
        MenuItems();
        Host.Results.GridShown += Instance_GridShown;
        Host.Results.GridDestroyed += Instance_GridDestroyed;
    }
}
