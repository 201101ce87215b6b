/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class ExBindings
{
    public static readonly MethodTraceAspect CtorTracing = new MethodTraceAspect("ExBindings.CtorTracing");

    public static readonly MethodTraceAspect MethodDTracing = new MethodTraceAspect("ExBindings.MethodDTracing");

    public static readonly MethodTraceAspect MethodJTracing = new MethodTraceAspect("ExBindings.MethodJTracing");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Initialize()
    {
    }
}
