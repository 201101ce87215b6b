/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class TracingAspectSetFour
{
    public static readonly MethodTraceAspect ExtraAspectSix = new MethodTraceAspect("TracingAspectSetFour.ExtraAspectSix");

    public static readonly MethodTraceAspect ExtraAspectFive = new MethodTraceAspect("TracingAspectSetFour.ExtraAspectFive");

    public static readonly MethodTraceAspect ExtraAspectFour = new MethodTraceAspect("TracingAspectSetFour.ExtraAspectFour");

    public static readonly MethodTraceAspect ExtraAspectNine = new MethodTraceAspect("TracingAspectSetFour.ExtraAspectNine");

    public static readonly MethodTraceAspect ExtraAspectEight = new MethodTraceAspect("TracingAspectSetFour.ExtraAspectEight");

    public static readonly MethodTraceAspect ExtraAspectSeven = new MethodTraceAspect("TracingAspectSetFour.ExtraAspectSeven");

    public static readonly MethodTraceAspect ConstructorAspect = new MethodTraceAspect("TracingAspectSetFour.ConstructorAspect");

    public static readonly MethodTraceAspect ExtraAspectEleven = new MethodTraceAspect("TracingAspectSetFour.ExtraAspectEleven");

    public static readonly MethodTraceAspect ExtraAspectTwelve = new MethodTraceAspect("TracingAspectSetFour.ExtraAspectTwelve");

    public static readonly MethodTraceAspect PrivateWorkAspect = new MethodTraceAspect("TracingAspectSetFour.PrivateWorkAspect");

    public static readonly MethodTraceAspect ParameterlessAspect = new MethodTraceAspect("TracingAspectSetFour.ParameterlessAspect");

    public static readonly MethodTraceAspect RefreshRequestAspect = new MethodTraceAspect("TracingAspectSetFour.RefreshRequestAspect");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Reserved()
    {
    }
}
