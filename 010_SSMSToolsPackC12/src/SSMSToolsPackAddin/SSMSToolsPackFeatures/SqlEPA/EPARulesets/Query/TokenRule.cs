/*
 * Splits one cached text metric on a single separator character and scans each piece with a regex,
 * adding one warning for each qualifying match, so the list may hold many items. The warning text
 * quotes the whole piece, and the label quotes the matched text.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal sealed class TokenRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache pageCache)
    {
        var returnWarnings = new List<Item>();

        // Quit if the metric is missing
        if (!pageCache.GetPages().ContainsKey(StringTable.fi(29056)))
        {
            return returnWarnings;
        }

        string value = pageCache.GetPages()[StringTable.fi(29056)];
        char[] separators = new char[ConstantLookup.GetInt(1)];
        separators[ConstantLookup.GetInt(0)] = (char)ConstantLookup.GetInt(40);
        // String.Split keeps empty pieces, so adjacent separators still produce loop iterations.
        string[] parts = value.Split(separators);

        for (int i = ConstantLookup.GetInt(0); i < parts.Length; i += ConstantLookup.GetInt(1))
        {
            string part = parts[i];
            Regex regex = new Regex(StringTable.fi(29066));
            foreach (Match match in regex.Matches(part))
            {
                // Matches at or before the lookup position are skipped.
                if (match.Index <= ConstantLookup.GetInt(0))
                {
                    continue;
                }

                // A match counts only if one marker appears before it in the piece or another
                // appears after it; with neither, it is skipped.
                if (!part.Substring(ConstantLookup.GetInt(0), match.Index).Contains(StringTable.fi(29085))
                    && !part.Substring(match.Index + match.Length).Contains(StringTable.fi(29087)))
                {
                    continue;
                }

                var warning = new Item();
                warning.SetScore(ConstantLookup.GetDouble(12));
                warning.SetText(StringTable.fi(29081) + part + StringTable.fi(29112));
                warning.SetLabel(StringTable.fi(29044) + match.Value + StringTable.fi(28975));
                returnWarnings.Add(warning);
            }
        }

        return returnWarnings;
    }
}
