using System.Collections.Generic;

/// <summary>
/// 004's number table (sizes, positions, enum values): <c>fh</c> gives ints, <c>fj</c> floats. Only the keys of the
/// 004 classes that build, each value worked out from its call sites (004 map, section E).
/// </summary>
internal static class ValueDecoder
{
    private static readonly Dictionary<int, int> ints = new Dictionary<int, int>
    {
        { 11, 5 },      // bottom strip height and TabIndex
        { 12, 4 },      // MessageBoxButtons.YesNo; reset button TabIndex (after 1, 2, 3)
        { 18, 7 },      // DialogResult.No
        { 19, 122 },    // strip colour, green (the add-in's accent 0, 122, 204)
        { 20, 204 },    // strip colour, blue
        { 22, 6 },      // AnchorStyles.Bottom | Left
        { 23, 10 },     // AnchorStyles.Bottom | Right
        { 41, 32 },     // MessageBoxIcon.Question
        { 42, 0 },      // font charset
        { 43, 432 },    // Cancel button X
        { 44, 365 },    // buttons' Y
        { 45, 75 },     // button width
        { 46, 23 },     // button height
        { 47, 351 },    // OK button X
        { 48, 513 },    // Apply button X
        { 49, 11 },     // Reset button X
        { 50, 100 },    // Reset button width
        { 51, 395 },    // bottom strip Y
        { 52, 600 },    // client width
        { 53, 400 },    // client height
        { 54, 400 },    // minimum width
        { 55, 300 },    // minimum height
    };

    private static readonly Dictionary<int, float> floats = new Dictionary<int, float>
    {
        { 1, 6f },      // AutoScaleDimensions
        { 2, 13f },
        { 3, 8.25f },   // font size
    };

    internal static int fh(int key)
    {
        return ints[key];
    }

    internal static float fj(int key)
    {
        return floats[key];
    }
}
