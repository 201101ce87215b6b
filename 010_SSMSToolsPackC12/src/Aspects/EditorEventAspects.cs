using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class EditorEventAspects
{
    internal static readonly OnMethodBoundaryAspect ConnectAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect DisconnectAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ReadAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ReceiveAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ResumeAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect SendAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect StartAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect StopAspect = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Placeholder()
    {
    }
}
