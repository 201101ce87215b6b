using System.Collections.Generic;

/// <summary>
/// The numbers of this part's code by key (sizes, enum values, type codes): ints under fh and Get, floats under fj.
/// </summary>
internal static class IntTable
{
    private static readonly Dictionary<int, int> Ints = new Dictionary<int, int>
    {
        { 0, 0 }, { 1, 1 }, { 4, 4 }, { 5, 5 }, // TextSelectionMode values
        { 8, 6 }, // WM_ACTIVATE: the picker popup closes when it loses activation to a click outside
        { 9, 9 }, { 13, 13 }, { 14, 23 }, { 15, 298 }, { 16, 274 }, { 17, 300 }, { 18, 1 }, { 19, 122 }, { 20, 204 },
        { 21, 295 }, { 22, 3 },
        { 23, 9 }, // cache file field delimiter: tab
        { 39, 60 },
        { 40, 32 }, // CommandBehavior.CloseConnection, ContentAlignment.MiddleCenter, a 32-pixel row
        { 42, 0 }, { 56, 64 }, { 57, 5 },
        // sys.objects type letters of the cached objects: T, F, I, N, P, S, U, V
        { 63, 84 }, { 82, 70 }, { 85, 73 }, { 89, 78 }, { 92, 80 }, { 102, 83 }, { 176, 85 }, { 177, 86 },
        { 78, 3 }, { 87, 23 }, { 111, 90 }, { 114, 100 }, { 138, 290 }, { 143, 190 },
        { 167, 397 }, // hash multiplier
        { 170, 500 }, { 171, 600 },
        { 181, 10000 }, { 182, 390 }, { 183, 520 }, { 184, 390 }, { 185, 190 }, { 186, 80 }, { 187, 22 }, { 188, 380 },
        { 189, 520 }, { 190, 150 }, { 191, 80 }, { 192, 190 }, { 193, 20 }, { 194, 380 }, { 195, 520 }, { 196, 100 },
        { 197, 60 }, { 198, 120 }, { 199, 558 }, { 200, 584 }, { 201, 10 }, { 202, 494 }, { 203, 520 }, { 204, 80 },
        { 205, 563 }, { 206, 600 }
    };

    internal static int fh(int key)
    {
        return Ints[key];
    }

    internal static int Get(int key)
    {
        return Ints[key];
    }

    /// <summary>Font sizes (8.25) and the designer's scale (6 x 13).</summary>
    internal static float fj(int key)
    {
        switch (key)
        {
            case 1:
                return 6F;
            case 2:
                return 13F;
            default:
                return 8.25F;
        }
    }
}
