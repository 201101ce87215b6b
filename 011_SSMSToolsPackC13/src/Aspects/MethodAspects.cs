/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class MethodAspects
{
    public static readonly MethodTraceAspect b = new MethodTraceAspect("MethodAspects.b");

    public static readonly MethodTraceAspect d = new MethodTraceAspect("MethodAspects.d");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void a()
    {
    }
}
