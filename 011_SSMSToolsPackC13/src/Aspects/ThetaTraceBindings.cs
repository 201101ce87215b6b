/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class ThetaTraceBindings
{
    public static readonly MethodTraceAspect ThetaTrace3 = new MethodTraceAspect("ThetaTraceBindings.ThetaTrace3");

    public static readonly MethodTraceAspect ThetaTrace4 = new MethodTraceAspect("ThetaTraceBindings.ThetaTrace4");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Noop()
    {
    }
}
