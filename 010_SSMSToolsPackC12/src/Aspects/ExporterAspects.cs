using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class ExporterAspects
{
    internal static readonly OnMethodBoundaryAspect ExporterWriteAspect = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Reset()
    {
    }
}
