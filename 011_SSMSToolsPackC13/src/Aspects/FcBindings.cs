/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class FcBindings
{
    public static readonly MethodTraceAspect CtorTracing = new MethodTraceAspect("FcBindings.CtorTracing");

    public static readonly MethodTraceAspect ParseTracing = new MethodTraceAspect("FcBindings.ParseTracing");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Initialize()
    {
    }
}
