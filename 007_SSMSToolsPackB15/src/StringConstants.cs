using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The program's string constants read by key.
/// One table, read under several method names. Each part lists the keys its call sites use, with the value
/// worked out from them, in a partial file of its own (a static <c>Dictionary&lt;int, string&gt;</c> field); they are
/// merged here, and one key has one value in the program.
/// </summary>
internal static partial class StringConstants
{
    private static Dictionary<int, string> merged;

    private static Dictionary<int, string> Table
    {
        get
        {
            if (merged == null)
            {
                var table = new Dictionary<int, string>();
                foreach (FieldInfo source in typeof(StringConstants).GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (source.Name == nameof(merged) || !(source.GetValue(null) is Dictionary<int, string> part))
                    {
                        continue;
                    }
                    foreach (KeyValuePair<int, string> entry in part)
                    {
                        if (table.TryGetValue(entry.Key, out string value) && !Equals(value, entry.Value))
                        {
                            throw new InvalidOperationException("StringConstants key " + entry.Key + " has two values: " + source.Name);
                        }
                        table[entry.Key] = entry.Value;
                    }
                }
                merged = table;
            }
            return merged;
        }
    }

    private static string Lookup(int key)
    {
        if (!Table.TryGetValue(key, out string value))
        {
            throw new KeyNotFoundException("StringConstants has no key " + key + ".");
        }
        return value;
    }

    internal static string fe(int key)
    {
        return Lookup(key);
    }
}
