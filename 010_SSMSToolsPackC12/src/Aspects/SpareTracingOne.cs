using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class SpareTracingOne
{
    internal static readonly OnMethodBoundaryAspect ReservedTrace12 = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ReservedTrace14 = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ReservedTrace2 = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ReservedTrace3 = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ReservedTrace4 = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ReservedTrace5 = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ReservedTrace6 = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Empty()
    {
    }
}
