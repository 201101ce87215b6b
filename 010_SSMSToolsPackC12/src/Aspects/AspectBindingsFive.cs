using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class AspectBindingsFive
{
    internal static readonly OnMethodBoundaryAspect FiveConstructorAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod1Aspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod2Aspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod3Aspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod4Aspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod5Aspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod6Aspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod7Aspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FiveMethod8Aspect = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void NoOperation()
    {
    }
}
