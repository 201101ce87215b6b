using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The program's number table (sizes, indices, enum values, flags).
/// One table, read under several method names. Each part lists the keys its call sites use, with the value
/// worked out from them, in a partial file of its own (a static <c>Dictionary&lt;int, int&gt;</c> field); they are
/// merged here, and one key has one value in the program.
/// </summary>
internal static partial class IntConstants
{
    private static Dictionary<int, int> merged;

    private static Dictionary<int, int> Table
    {
        get
        {
            if (merged == null)
            {
                var table = new Dictionary<int, int>();
                foreach (FieldInfo source in typeof(IntConstants).GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (source.Name == nameof(merged) || !(source.GetValue(null) is Dictionary<int, int> part))
                    {
                        continue;
                    }
                    foreach (KeyValuePair<int, int> entry in part)
                    {
                        if (table.TryGetValue(entry.Key, out int value) && !Equals(value, entry.Value))
                        {
                            throw new InvalidOperationException("IntConstants key " + entry.Key + " has two values: " + source.Name);
                        }
                        table[entry.Key] = entry.Value;
                    }
                }
                merged = table;
            }
            return merged;
        }
    }

    private static int Lookup(int key)
    {
        if (!Table.TryGetValue(key, out int value))
        {
            throw new KeyNotFoundException("IntConstants has no key " + key + ".");
        }
        return value;
    }

    internal static int fi(int key)
    {
        return Lookup(key);
    }

    internal static int fj(int key)
    {
        return Lookup(key);
    }

    internal static int fk(int key)
    {
        return Lookup(key);
    }

    internal static int fl(int key)
    {
        return Lookup(key);
    }

    internal static int Get(int key)
    {
        return Lookup(key);
    }
}
