using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The program's string table (captions, SQL text, member names the code reflects on, messages).
/// One table, read under several method names. Each part lists the keys its call sites use, with the value
/// worked out from them, in a partial file of its own (a static <c>Dictionary&lt;int, string&gt;</c> field); they are
/// merged here, and one key has one value in the program.
/// </summary>
internal static partial class StringTable
{
    private static Dictionary<int, string> merged;

    private static Dictionary<int, string> Table
    {
        get
        {
            if (merged == null)
            {
                var table = new Dictionary<int, string>();
                foreach (FieldInfo source in typeof(StringTable).GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (source.Name == nameof(merged) || !(source.GetValue(null) is Dictionary<int, string> part))
                    {
                        continue;
                    }
                    foreach (KeyValuePair<int, string> entry in part)
                    {
                        if (table.TryGetValue(entry.Key, out string value) && !Equals(value, entry.Value))
                        {
                            throw new InvalidOperationException("StringTable key " + entry.Key + " has two values: " + source.Name);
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
            throw new KeyNotFoundException("StringTable has no key " + key + ".");
        }
        return value;
    }

    internal static string ff(int key)
    {
        return Lookup(key);
    }

    internal static string fd(int key)
    {
        return Lookup(key);
    }

    internal static string fe(int key)
    {
        return Lookup(key);
    }

    internal static string fh(int key)
    {
        return Lookup(key);
    }

    internal static string fi(int key)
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
