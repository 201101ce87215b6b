/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class TraceHookSetFour
{
    public static readonly MethodTraceAspect TraceAspect1 = new MethodTraceAspect("TraceHookSetFour.TraceAspect1");

    public static readonly MethodTraceAspect TraceAspect2 = new MethodTraceAspect("TraceHookSetFour.TraceAspect2");

    public static readonly MethodTraceAspect TraceAspect3 = new MethodTraceAspect("TraceHookSetFour.TraceAspect3");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Warmup()
    {
    }
}
