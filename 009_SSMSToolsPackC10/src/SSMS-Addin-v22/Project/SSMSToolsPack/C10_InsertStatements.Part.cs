/// <summary>The rest of InsertCellCommand: the selected cells of the focused grid as SQL literals.</summary>
internal sealed partial class InsertCellCommand
{
    private readonly C10Host host;

    public InsertCellCommand(C10Host host)
    {
        this.host = host;
    }

    /// <summary>The selected cells as literals, a selected row's cells separated by commas, one row a line.</summary>
    private string a(Microsoft.SqlServer.Management.UI.Grid.GridControl grid)
    {
        GridReader reader = new GridReader(grid);
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        foreach (Microsoft.SqlServer.Management.UI.Grid.BlockOfCells block in grid.SelectedCells)
        {
            for (long row = block.Y; row < block.Y + block.Height; row++)
            {
                for (int uiColumn = block.X; uiColumn < block.X + block.Width; uiColumn++)
                {
                    int column = grid.GetStorageColumnIndexByUIIndex(uiColumn);
                    if (column >= 0)
                    {
                        text.Append(uiColumn == System.Math.Max(block.X, 1) ? "" : ", ").Append(reader.Literal(row, column, FormatValue));
                    }
                }
                text.AppendLine();
            }
        }
        return text.ToString();
    }
}

/// <summary>The rest of InsertRowCommand: INSERT statements for the selected rows of the focused grid.</summary>
internal sealed partial class InsertRowCommand
{
    private readonly C10Host host;

    public InsertRowCommand(C10Host host)
    {
        this.host = host;
    }

    private string a(Microsoft.SqlServer.Management.UI.Grid.GridControl grid)
    {
        GridReader reader = new GridReader(grid);
        return reader.InsertStatements(reader.SelectedRows(), FormatValue);
    }
}
