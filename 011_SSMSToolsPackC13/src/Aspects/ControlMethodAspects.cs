/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class ControlMethodAspects
{
    public static readonly MethodTraceAspect ProcessorAspectOne = new MethodTraceAspect("ControlMethodAspects.ProcessorAspectOne");

    public static readonly MethodTraceAspect ProcessorAspectSix = new MethodTraceAspect("ControlMethodAspects.ProcessorAspectSix");

    public static readonly MethodTraceAspect ProcessorAspectTwo = new MethodTraceAspect("ControlMethodAspects.ProcessorAspectTwo");

    public static readonly MethodTraceAspect ProcessorAspectFive = new MethodTraceAspect("ControlMethodAspects.ProcessorAspectFive");

    public static readonly MethodTraceAspect ProcessorAspectFour = new MethodTraceAspect("ControlMethodAspects.ProcessorAspectFour");

    public static readonly MethodTraceAspect ProcessorAspectNine = new MethodTraceAspect("ControlMethodAspects.ProcessorAspectNine");

    public static readonly MethodTraceAspect ProcessorAspectEight = new MethodTraceAspect("ControlMethodAspects.ProcessorAspectEight");

    public static readonly MethodTraceAspect ProcessorAspectThree = new MethodTraceAspect("ControlMethodAspects.ProcessorAspectThree");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Reset()
    {
    }
}
