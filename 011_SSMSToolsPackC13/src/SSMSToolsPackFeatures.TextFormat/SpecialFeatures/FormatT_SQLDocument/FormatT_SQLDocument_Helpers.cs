/*
 * Groups the active keywords, uppercased, by the uppercase form of their first letter into
 * keyWordsWithRedundantAlias.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using SSMSToolsPackFeatures.TextFormat;

public partial class SqlTextFormatter
{
    internal void BuildKeywordIndex()
    {
        // FullCase Keywords
        Dictionary<char, List<string>> d = new Dictionary<char, List<string>>(TextFormatSettings.Default().ActiveKeyWords.Count);

        StringEnumerator enumerator = TextFormatSettings.Default().ActiveKeyWords.GetEnumerator();
        while (enumerator.MoveNext()) {
            string s = enumerator.Current;
            char c = Char.ToUpper(s[0]);

            if (!d.ContainsKey(c))
                d.Add(c, new List<string>());
            
            d[c].Add(s.ToUpper());
        }

        // Every letter from B to V gets a key even when it has no keywords, so lookups by those
        // letters find an empty list; "select" is stored under S as "SELECT".
        for (var index = 'B'; index <= 'V'; ++index)
        {
            var c = index;
            if (!d.ContainsKey(c))
                d.Add(c, new List<string>());
        }

        if (!d.ContainsKey('S'))
            d.Add('S', new List<string>());
        
        keyWordsWithRedundantAlias = d;
    }
}
