namespace SSMSToolsPackFeatures.Properties
{
	/// <summary>
	/// The column statistics captions of the resource wrapper (its .resources blob is absent, so the texts stand here).
	/// </summary>
	internal sealed partial class Resources
	{
		internal static string ParseCursor => "Null values";

		internal static string LinesOfCode => "Values";

		internal static string CommentCount => "Non-null values";

		internal static string ExecuteCount => "Distinct values";

		internal static string MaxBatchLines => "Maximum";

		internal static string MinBatchLines => "Minimum";

		internal static string MaxBatchBytes => "Most words";

		internal static string MinBatchBytes => "Fewest words";

		internal static string AverageBatchLines => "Average words";

		internal static string AverageBatchBytes => "Median words";

		internal static string ThirdRange => "Longest value";

		internal static string FourthRange => "Shortest value";

		internal static string Alpha => "Average length";

		internal static string Beta => "Median length";
	}
}
