/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class MouseEventTraceAspects
{
    public static readonly MethodTraceAspect ConstructorTrace = new MethodTraceAspect("MouseEventTraceAspects.ConstructorTrace");

    public static readonly MethodTraceAspect LinkClickedTrace = new MethodTraceAspect("MouseEventTraceAspects.LinkClickedTrace");

    public static readonly MethodTraceAspect MouseHandlerTrace = new MethodTraceAspect("MouseEventTraceAspects.MouseHandlerTrace");

    public static readonly MethodTraceAspect PlainHandlerTrace = new MethodTraceAspect("MouseEventTraceAspects.PlainHandlerTrace");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Anchor()
    {
    }
}
