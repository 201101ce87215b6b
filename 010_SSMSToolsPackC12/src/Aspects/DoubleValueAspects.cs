using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class DoubleValueAspects
{
    internal static readonly OnMethodBoundaryAspect ConstructorTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect DGetterTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect DSetterTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect EGetterTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ESetterTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FGetterTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect GGetterTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect GSetterTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect MethodDTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect MethodGTrace = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect MethodJTrace = new OnMethodBoundaryAspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Placeholder()
    {
    }
}
