using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class DialogInitAspects
{
    internal static readonly OnMethodBoundaryAspect CloseAttribute = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect InitAttribute = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ResetAttribute = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ShowAttribute = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Initialize()
    {
    }
}
