/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class BbAspectBindings
{
    public static readonly MethodTraceAspect MethodATracing = new MethodTraceAspect("BbAspectBindings.MethodATracing");

    public static readonly MethodTraceAspect DefaultConstructorTracing = new MethodTraceAspect("BbAspectBindings.DefaultConstructorTracing");

    public static readonly MethodTraceAspect ParameterizedConstructorTracing = new MethodTraceAspect("BbAspectBindings.ParameterizedConstructorTracing");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Empty()
    {
    }
}
