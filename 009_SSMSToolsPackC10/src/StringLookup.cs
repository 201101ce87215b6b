using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The program's second string table.
/// One table, read under several method names. Each part lists the keys its call sites use, with the value
/// worked out from them, in a partial file of its own (a static <c>Dictionary&lt;int, string&gt;</c> field); they are
/// merged here, and one key has one value in the program.
/// </summary>
internal static partial class StringLookup
{
    private static Dictionary<int, string> merged;

    private static Dictionary<int, string> Table
    {
        get
        {
            if (merged == null)
            {
                var table = new Dictionary<int, string>();
                foreach (FieldInfo source in typeof(StringLookup).GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (source.Name == nameof(merged) || !(source.GetValue(null) is Dictionary<int, string> part))
                    {
                        continue;
                    }
                    foreach (KeyValuePair<int, string> entry in part)
                    {
                        if (table.TryGetValue(entry.Key, out string value) && !Equals(value, entry.Value))
                        {
                            throw new InvalidOperationException("StringLookup key " + entry.Key + " has two values: " + source.Name);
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
            throw new KeyNotFoundException("StringLookup has no key " + key + ".");
        }
        return value;
    }

    internal static string dh(int key)
    {
        return Lookup(key);
    }

    internal static string fg(int key)
    {
        return Lookup(key);
    }

    internal static string fh(int key)
    {
        return Lookup(key);
    }

    internal static string Get(int key)
    {
        return Lookup(key);
    }

    internal static string GetString(int key)
    {
        return Lookup(key);
    }
}
