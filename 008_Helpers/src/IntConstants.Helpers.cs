using System.Collections.Generic;

/// <summary>
/// 008_Helpers' keys of the number table: the XML character ranges of FilteredReader and NormalizingReader.
/// </summary>
internal static partial class IntConstants
{
	private static readonly Dictionary<int, int> Helpers = new Dictionary<int, int>
	{
		{ 8, 0x86 },
		{ 40, 0x20 },
		{ 58, 0x09 },
		{ 120, 0x08 },
		{ 122, 0x10000 },
		{ 149, 0x1F },
		{ 150, 0x7F },
		{ 151, 0x84 },
		{ 152, 0x9F },
		{ 153, 0x10FFFF },
		{ 154, 0xD7FF },
		{ 155, 0xE000 },
		{ 156, 0xFFFD },
		{ 159, 0xDFFF },
		{ 160, 0xFFFE },
		{ 161, 0xFFFF },
		{ 162, 0x85 },
		{ 163, 0x0B },
		{ 164, 0x0D },
		// 49, 83, 118 and 158 hold other values in 005/007 (a location, key codes, a node type): these call sites use free keys.
		{ 1049, 0x0B },
		{ 1083, 0x2028 },
		{ 1118, 0x2029 },
		{ 1158, 0xD800 }
	};
}
