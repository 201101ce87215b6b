using System;
using System.Collections.Generic;

/// <summary>The rest of ExcessiveOperatorCheck: an operator is flagged by a warning attribute that is set.</summary>
internal sealed partial class ExcessiveOperatorCheck
{
    private static bool IsFlaggedEntry(C13CacheState state, KeyValuePair<string, string> entry, bool includeCleared)
    {
        if (entry.Key.IndexOf("Warning", StringComparison.OrdinalIgnoreCase) < 0)
        {
            return false;
        }
        return includeCleared || !string.Equals(entry.Value, "false", StringComparison.OrdinalIgnoreCase) && entry.Value != "0";
    }
}
