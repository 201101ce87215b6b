/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class ApTraceBindings
{
    public static readonly MethodTraceAspect Aspect1 = new MethodTraceAspect("ApTraceBindings.Aspect1");

    public static readonly MethodTraceAspect Aspect2 = new MethodTraceAspect("ApTraceBindings.Aspect2");

    public static readonly MethodTraceAspect Aspect3 = new MethodTraceAspect("ApTraceBindings.Aspect3");

    public static readonly MethodTraceAspect Aspect4 = new MethodTraceAspect("ApTraceBindings.Aspect4");

    public static readonly MethodTraceAspect Aspect5 = new MethodTraceAspect("ApTraceBindings.Aspect5");

    public static readonly MethodTraceAspect Aspect6 = new MethodTraceAspect("ApTraceBindings.Aspect6");

    public static readonly MethodTraceAspect Aspect7 = new MethodTraceAspect("ApTraceBindings.Aspect7");

    public static readonly MethodTraceAspect Aspect8 = new MethodTraceAspect("ApTraceBindings.Aspect8");

    public static readonly MethodTraceAspect Aspect9 = new MethodTraceAspect("ApTraceBindings.Aspect9");

    public static readonly MethodTraceAspect Aspect10 = new MethodTraceAspect("ApTraceBindings.Aspect10");

    public static readonly MethodTraceAspect Aspect11 = new MethodTraceAspect("ApTraceBindings.Aspect11");

    public static readonly MethodTraceAspect Aspect12 = new MethodTraceAspect("ApTraceBindings.Aspect12");

    public static readonly MethodTraceAspect Aspect13 = new MethodTraceAspect("ApTraceBindings.Aspect13");

    public static readonly MethodTraceAspect Aspect14 = new MethodTraceAspect("ApTraceBindings.Aspect14");

    public static readonly MethodTraceAspect Aspect15 = new MethodTraceAspect("ApTraceBindings.Aspect15");

    public static readonly MethodTraceAspect Aspect16 = new MethodTraceAspect("ApTraceBindings.Aspect16");

    public static readonly MethodTraceAspect Aspect17 = new MethodTraceAspect("ApTraceBindings.Aspect17");

    public static readonly MethodTraceAspect Aspect18 = new MethodTraceAspect("ApTraceBindings.Aspect18");

    public static readonly MethodTraceAspect Aspect19 = new MethodTraceAspect("ApTraceBindings.Aspect19");

    public static readonly MethodTraceAspect Aspect20 = new MethodTraceAspect("ApTraceBindings.Aspect20");

    public static readonly MethodTraceAspect Aspect21 = new MethodTraceAspect("ApTraceBindings.Aspect21");

    public static readonly MethodTraceAspect ConstructorAspect = new MethodTraceAspect("ApTraceBindings.ConstructorAspect");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Touch()
    {
    }
}
