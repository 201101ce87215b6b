using System.Collections.Generic;

/// <summary>
/// The numeric constants the obfuscator moved out of this part's code (sizes, enum values, indices, thresholds), read
/// by key. Each value is worked out from its call sites.
/// </summary>
internal static class TableAccessor
{
    private static readonly Dictionary<int, int> Ints = new Dictionary<int, int>
    {
        { 0, 0 }, { 1, 1 }, { 4, 2 }, { 7, 4 }, { 8, 3 }, { 22, 5 }, { 41, 6 }, { 27, 16 }, { 43, 64 }, { 40, 32 }, { 28, 13 },
        { 32, 10 }, { 49, 9 }, { 24, 15 }, { 47, 14 }, { 63, 100 }, { 219, 1000 }, { 145, 60 }, { 228, 1024 }, { 211, 1048576 },
        { 143, 27 }, { 141, 161 }, { 3, -1521134295 }, { 262, 26 },
    };

    private static readonly Dictionary<int, float> Singles = new Dictionary<int, float>
    {
        { 6, 8.25f }, { 7, 6f }, { 8, 13f },
    };

    private static readonly Dictionary<int, double> Doubles = new Dictionary<int, double>
    {
        { 2, 0.0 }, { 3, 0.25 }, { 6, 0.11 }, { 7, 1.0 }, { 8, 100.0 }, { 18, 2.0 },
    };

    private static readonly Dictionary<int, long> Longs = new Dictionary<int, long>
    {
        { 0, long.MaxValue }, { 1, 599317056000000000L },
    };

    public static int IntAt(int key)
    {
        return Ints[key];
    }

    public static float SingleAt(int key)
    {
        return Singles[key];
    }

    public static double DoubleAt(int key)
    {
        return Doubles[key];
    }

    public static long LongAt(int key)
    {
        return Longs[key];
    }
}
