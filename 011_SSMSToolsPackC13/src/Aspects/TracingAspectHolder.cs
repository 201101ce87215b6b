/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class TracingAspectHolder
{
    public static readonly MethodTraceAspect PendingAspect = new MethodTraceAspect("TracingAspectHolder.PendingAspect");

    public static readonly MethodTraceAspect PendingAspect2 = new MethodTraceAspect("TracingAspectHolder.PendingAspect2");

    public static readonly MethodTraceAspect PendingAspect3 = new MethodTraceAspect("TracingAspectHolder.PendingAspect3");

    public static readonly MethodTraceAspect PendingAspect4 = new MethodTraceAspect("TracingAspectHolder.PendingAspect4");

    public static readonly MethodTraceAspect PendingAspect5 = new MethodTraceAspect("TracingAspectHolder.PendingAspect5");

    public static readonly MethodTraceAspect PendingAspect6 = new MethodTraceAspect("TracingAspectHolder.PendingAspect6");

    public static readonly MethodTraceAspect PendingAspect7 = new MethodTraceAspect("TracingAspectHolder.PendingAspect7");

    public static readonly MethodTraceAspect PendingAspect8 = new MethodTraceAspect("TracingAspectHolder.PendingAspect8");

    public static readonly MethodTraceAspect PendingAspect9 = new MethodTraceAspect("TracingAspectHolder.PendingAspect9");

    public static readonly MethodTraceAspect PendingAspect10 = new MethodTraceAspect("TracingAspectHolder.PendingAspect10");

    public static readonly MethodTraceAspect PendingAspect11 = new MethodTraceAspect("TracingAspectHolder.PendingAspect11");

    public static readonly MethodTraceAspect PendingAspect12 = new MethodTraceAspect("TracingAspectHolder.PendingAspect12");

    public static readonly MethodTraceAspect PendingAspect13 = new MethodTraceAspect("TracingAspectHolder.PendingAspect13");

    public static readonly MethodTraceAspect PendingAspect14 = new MethodTraceAspect("TracingAspectHolder.PendingAspect14");

    public static readonly MethodTraceAspect PendingAspect15 = new MethodTraceAspect("TracingAspectHolder.PendingAspect15");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Warmup()
    {
    }
}
