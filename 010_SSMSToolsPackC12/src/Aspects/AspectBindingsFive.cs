using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class AspectBindingsFive
{
    internal static readonly OnMethodBoundaryAspect FiveConstructorAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod1Aspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod2Aspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod3Aspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod4Aspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod5Aspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod6Aspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod7Aspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod8Aspect = new OnMethodBoundaryAspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void NoOperation()
    {
    }
}
