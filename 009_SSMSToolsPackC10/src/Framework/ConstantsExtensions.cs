/// <summary>
/// Names of SSMS's bars the features place commands in.
/// </summary>
internal static class ConstantsExtensions
{
	/// <summary>The menu holding Execute (the Query menu).</summary>
	internal const string MenuQueryExecute = "Query";
}
