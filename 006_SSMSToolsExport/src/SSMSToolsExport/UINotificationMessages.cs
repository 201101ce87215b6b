/// <summary>
/// Messages the grid search shows the user.
/// </summary>
public static class UINotificationMessages
{
	public const string SelectedCellsCollectionTooBig = "Too many cells match: the grid cannot select them all. Narrow the search.";
}
