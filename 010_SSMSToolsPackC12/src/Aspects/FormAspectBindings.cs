using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class FormAspectBindings
{
    internal static readonly OnMethodBoundaryAspect CellClickAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ConstructorAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect GeneralEventAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect KeyArgMethodAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect KeyDownAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect KeyPressAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect KeyUpAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ListArgMethodAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect LoadEventAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect MouseMoveAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect NoArgMethodAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ParameterlessMethodAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect SecondEventAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect StringArgMethodAspect = new OnMethodBoundaryAspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Preload()
    {
    }
}
