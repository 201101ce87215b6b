using System.Collections.Generic;

/// <summary>
/// The keys of 003_SSMSToolsPackB10's built code.
/// </summary>
internal static partial class IntConstants
{
    private static readonly Dictionary<int, int> B10 = new Dictionary<int, int>
    {
        { 28, -1 } // ExplorerMenuNode(text, handler): NodeTypes.All, as 004's twin constructor passes
    };
}
