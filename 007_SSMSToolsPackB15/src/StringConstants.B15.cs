using System.Collections.Generic;

/// <summary>
/// The keys of 007_SSMSToolsPackB15's built code.
/// </summary>
internal static partial class StringConstants
{
    private static readonly Dictionary<int, string> B15 = new Dictionary<int, string>
    {
        { 30271, "GetValueOrDefault" } // UiExtensions.GetCellValue: the value of a boxed nullable cell
    };
}
