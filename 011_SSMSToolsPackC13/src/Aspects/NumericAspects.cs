/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class NumericAspects
{
    public static readonly MethodTraceAspect b = new MethodTraceAspect("NumericAspects.b");

    public static readonly MethodTraceAspect d = new MethodTraceAspect("NumericAspects.d");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void a()
    {
    }
}
