using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class EditorEventAspects
{
    internal static readonly OnMethodBoundaryAspect ConnectAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect DisconnectAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ReadAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ReceiveAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect ResumeAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect SendAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect StartAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect StopAspect = new OnMethodBoundaryAspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Placeholder()
    {
    }
}
