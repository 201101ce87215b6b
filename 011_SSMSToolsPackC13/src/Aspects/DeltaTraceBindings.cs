/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class DeltaTraceBindings
{
    public static readonly MethodTraceAspect DeltaTrace1 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace1");

    public static readonly MethodTraceAspect DeltaTrace2 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace2");

    public static readonly MethodTraceAspect DeltaTrace3 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace3");

    public static readonly MethodTraceAspect DeltaTrace4 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace4");

    public static readonly MethodTraceAspect DeltaTrace5 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace5");

    public static readonly MethodTraceAspect DeltaTrace6 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace6");

    public static readonly MethodTraceAspect DeltaTrace7 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace7");

    public static readonly MethodTraceAspect DeltaTrace8 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace8");

    public static readonly MethodTraceAspect DeltaTrace9 = new MethodTraceAspect("DeltaTraceBindings.DeltaTrace9");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Noop()
    {
    }
}
