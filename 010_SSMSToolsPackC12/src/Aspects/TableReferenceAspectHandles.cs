using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class TableReferenceAspectHandles
{
    internal static readonly OnMethodBoundaryAspect CtorAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FunctionTableAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ListBAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect NamedTableAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ParameterlessAAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect QueryDerivedAspect = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Placeholder()
    {
    }
}
