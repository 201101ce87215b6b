using System.Collections.Generic;

/// <summary>The rest of RowCountValidator: the operators its rule starts from (those SQL Server found an index missing for).</summary>
internal sealed partial class RowCountValidator
{
    private sealed partial class RangeFilter
    {
        internal bool IsMatch(KeyValuePair<string, string> property)
        {
            return property.Key.StartsWith(StringLookup.fg(10197)) && !string.IsNullOrEmpty(property.Value);
        }
    }
}
