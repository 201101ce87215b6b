using System.Collections.Generic;

/// <summary>
/// The operators that carry a warning of the plan (a non-empty "Warnings" property).
/// </summary>
internal sealed partial class OperatorWarningRule
{
    private sealed partial class RowFilter
    {
        internal bool IsPairMatch(Twin<C12PageCache, KeyValuePair<string, string>> pair)
        {
            bool match = pair.Second().Key == "Warnings" && !string.IsNullOrEmpty(pair.Second().Value);
            HasRows |= match;
            return match;
        }
    }
}
