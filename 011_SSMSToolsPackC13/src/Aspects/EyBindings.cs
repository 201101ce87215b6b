/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class EyBindings
{
    public static readonly MethodTraceAspect CtorTracing = new MethodTraceAspect("EyBindings.CtorTracing");

    public static readonly MethodTraceAspect MethodTracing = new MethodTraceAspect("EyBindings.MethodTracing");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Initialize()
    {
    }
}
