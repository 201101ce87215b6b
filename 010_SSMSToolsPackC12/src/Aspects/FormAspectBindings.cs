using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class C12FormAspectBindings
{
    internal static readonly OnMethodBoundaryAspect CellClickAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ConstructorAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect GeneralEventAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect KeyArgMethodAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect KeyDownAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect KeyPressAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect KeyUpAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ListArgMethodAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect LoadEventAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect MouseMoveAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect NoArgMethodAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ParameterlessMethodAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect SecondEventAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect StringArgMethodAspect = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Preload()
    {
    }
}
