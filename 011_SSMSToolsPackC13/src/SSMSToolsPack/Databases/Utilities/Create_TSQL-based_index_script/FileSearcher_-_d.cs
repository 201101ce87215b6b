/*
 * Returns each owner once if GetOwnerLines gives it at least one non-null line that appears in
 * allowedKeys.
 */
using System.Collections.Generic;
using System.Linq;

sealed partial class C13FileSearcher
{
    public IList<string> CollectDistinctMatches(IList<string> allowedKeys, IList<string> owners, ExportProgress progress)
    {
        IList<string> result = null;

        // Each owner is paired with each of its lines, filtered, and then reduced to distinct
        // owners.
        result = owners
            .SelectMany(owner => GetOwnerLines(owner), (owner, key) => new { Owner = owner, Key = key })
            .Where(pair => pair.Key != null && allowedKeys.Contains(pair.Key))
            .Select(pair => pair.Owner)
            .Distinct()
            .ToList();

        return result;
    }
}
