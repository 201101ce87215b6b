using System.Collections.Generic;

/// <summary>
/// 008_Helpers' keys of the number table.
/// </summary>
internal static partial class IntConstants
{
	private static readonly Dictionary<int, int> Helpers = new Dictionary<int, int>
	{
		// AppHelpers.HighlightColor (0, 122, 204): the accent blue, as 004 KeyCodesDialog gives the bottom panel that 005's twin colours with these keys.
		{ 19, 122 },
		{ 20, 204 }
	};
}
