/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class StyleBindings
{
    public static readonly MethodTraceAspect StyleConstructorAspect = new MethodTraceAspect("StyleBindings.StyleConstructorAspect");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Reserve()
    {
    }
}
