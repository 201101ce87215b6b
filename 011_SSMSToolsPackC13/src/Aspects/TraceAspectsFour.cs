/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class TraceAspectsFour
{
    public static readonly MethodTraceAspect EventHandlerAspect01 = new MethodTraceAspect("TraceAspectsFour.EventHandlerAspect01");

    public static readonly MethodTraceAspect EventHandlerAspect03 = new MethodTraceAspect("TraceAspectsFour.EventHandlerAspect03");

    public static readonly MethodTraceAspect EventHandlerAspect05 = new MethodTraceAspect("TraceAspectsFour.EventHandlerAspect05");

    public static readonly MethodTraceAspect EventHandlerAspect08 = new MethodTraceAspect("TraceAspectsFour.EventHandlerAspect08");

    public static readonly MethodTraceAspect EventHandlerAspect09 = new MethodTraceAspect("TraceAspectsFour.EventHandlerAspect09");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Bootstrap()
    {
    }
}
