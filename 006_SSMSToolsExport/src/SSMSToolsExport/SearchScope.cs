/// <summary>
/// Where a grid search looks: in the cells or in the column names.
/// </summary>
public enum SearchScope
{
	Cells,
	ColumnNames
}
