using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class ToolbarEventAspects
{
    internal static readonly OnMethodBoundaryAspect CloseAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect OpenAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect StartAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect StopAspect = new OnMethodBoundaryAspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Placeholder()
    {
    }
}
