/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class TracingAspectSetFive
{
    public static readonly MethodTraceAspect ExtraAspectOne = new MethodTraceAspect("TracingAspectSetFive.ExtraAspectOne");

    public static readonly MethodTraceAspect ExtraAspectTwo = new MethodTraceAspect("TracingAspectSetFive.ExtraAspectTwo");

    public static readonly MethodTraceAspect ExtraAspectFive = new MethodTraceAspect("TracingAspectSetFive.ExtraAspectFive");

    public static readonly MethodTraceAspect ExtraAspectFour = new MethodTraceAspect("TracingAspectSetFive.ExtraAspectFour");

    public static readonly MethodTraceAspect ExtraAspectThree = new MethodTraceAspect("TracingAspectSetFive.ExtraAspectThree");

    public static readonly MethodTraceAspect PrivateWorkAspect = new MethodTraceAspect("TracingAspectSetFive.PrivateWorkAspect");

    public static readonly MethodTraceAspect ParameterlessAspect = new MethodTraceAspect("TracingAspectSetFive.ParameterlessAspect");

    public static readonly MethodTraceAspect ElapsedHandlerAspect = new MethodTraceAspect("TracingAspectSetFive.ElapsedHandlerAspect");

    public static readonly MethodTraceAspect RefreshRequestAspect = new MethodTraceAspect("TracingAspectSetFive.RefreshRequestAspect");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Reserved()
    {
    }
}
