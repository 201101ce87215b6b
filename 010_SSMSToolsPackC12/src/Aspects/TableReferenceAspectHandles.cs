using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class TableReferenceAspectHandles
{
    internal static readonly OnMethodBoundaryAspect CtorAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FunctionTableAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ListBAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect NamedTableAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ParameterlessAAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect QueryDerivedAspect = new OnMethodBoundaryAspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Placeholder()
    {
    }
}
