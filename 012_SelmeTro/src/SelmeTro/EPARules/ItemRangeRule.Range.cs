using System;
using System.Collections.Generic;

/// <summary>
/// The other half of <see cref="ItemRangeRule"/>: a flagged statement is one that opens or closes a transaction
/// (its statement type); the rule reports the statements between the first and the last of them.
/// </summary>
internal sealed partial class ItemRangeRule
{
    private static bool IsRangeEntry(SettingsStore plan, KeyValuePair<string, string> entry, bool isInitialized)
    {
        if (entry.Key != "StatementType" || entry.Value == null)
        {
            return false;
        }
        string type = entry.Value.Trim().ToUpperInvariant();
        return type.StartsWith("BEGIN TRAN", StringComparison.Ordinal) || type.StartsWith("COMMIT", StringComparison.Ordinal) || type.StartsWith("ROLLBACK", StringComparison.Ordinal);
    }
}
