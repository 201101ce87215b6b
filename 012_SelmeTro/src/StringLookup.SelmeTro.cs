using System.Collections.Generic;

/// <summary>
/// SelmeTro's keys of the program's second string table, each value worked out from its call sites.
/// </summary>
internal static partial class StringLookup
{
    private static readonly Dictionary<int, string> SelmeTro = new Dictionary<int, string>
    {
    };
}
