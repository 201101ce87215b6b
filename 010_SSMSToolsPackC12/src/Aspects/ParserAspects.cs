using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class ParserAspects
{
    internal static readonly OnMethodBoundaryAspect ParserParseAspect = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Reset()
    {
    }
}
