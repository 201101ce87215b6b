/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class IotaTraceBindings
{
    public static readonly MethodTraceAspect IotaTrace2 = new MethodTraceAspect("IotaTraceBindings.IotaTrace2");

    public static readonly MethodTraceAspect IotaTrace4 = new MethodTraceAspect("IotaTraceBindings.IotaTrace4");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Noop()
    {
    }
}
