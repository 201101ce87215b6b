/*
 * Matches Object Explorer items whose names fall in a half-open range, from fromName inclusive up
 * to toName exclusive, compared case-insensitively with the invariant culture. Title joins both
 * bounds with table strings, and GetDescription does the same with XML-escaped bounds.
 */
using System;
using System.Security;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class NameRangeFilter : FolderRule
{
    private string fromName;
    private string toName;

    public NameRangeFilter(string fromName, string toName)
    {
        this.fromName = fromName;
        this.toName = toName;
    }

    public override string Title
    {
        get
        {
            return string.Concat(StringTable.fi(48745), fromName, StringTable.fi(48754), toName);
        }
    }

    public override bool AppliesTo(INavigableItem item)
    {
        // With bounds "A" and "M", "apple" matches, but "m" does not, because it compares equal to
        // "M" ignoring case and gives 0, not above 0.
        if (string.Compare(item.Name, fromName, StringComparison.InvariantCultureIgnoreCase) >= 0)
            return string.Compare(toName, item.Name, StringComparison.InvariantCultureIgnoreCase) > 0;

        return false;
    }

    public override string GetDescription()
    {
        return string.Concat(
            StringTable.fi(48766),
            SecurityElement.Escape(fromName),
            StringTable.fi(48655),
            SecurityElement.Escape(toName),
            StringTable.fi(48660));
    }
}
