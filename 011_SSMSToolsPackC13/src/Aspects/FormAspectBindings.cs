/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class FormAspectBindings
{
    public static readonly MethodTraceAspect LastMethodTrace = new MethodTraceAspect("FormAspectBindings.LastMethodTrace");

    public static readonly MethodTraceAspect ListMethodTrace = new MethodTraceAspect("FormAspectBindings.ListMethodTrace");

    public static readonly MethodTraceAspect StringMethodTrace = new MethodTraceAspect("FormAspectBindings.StringMethodTrace");

    public static readonly MethodTraceAspect KeyArgsMethodTrace = new MethodTraceAspect("FormAspectBindings.KeyArgsMethodTrace");

    public static readonly MethodTraceAspect KeyEventMethodTrace = new MethodTraceAspect("FormAspectBindings.KeyEventMethodTrace");

    public static readonly MethodTraceAspect CellEventMethodTrace = new MethodTraceAspect("FormAspectBindings.CellEventMethodTrace");

    public static readonly MethodTraceAspect EventArgsMethodTrace = new MethodTraceAspect("FormAspectBindings.EventArgsMethodTrace");

    public static readonly MethodTraceAspect MouseEventMethodTrace = new MethodTraceAspect("FormAspectBindings.MouseEventMethodTrace");

    public static readonly MethodTraceAspect ListNameConstructorTrace = new MethodTraceAspect("FormAspectBindings.ListNameConstructorTrace");

    public static readonly MethodTraceAspect ParameterlessMethodTrace = new MethodTraceAspect("FormAspectBindings.ParameterlessMethodTrace");

    public static readonly MethodTraceAspect FourthKeyEventMethodTrace = new MethodTraceAspect("FormAspectBindings.FourthKeyEventMethodTrace");

    public static readonly MethodTraceAspect SecondKeyEventMethodTrace = new MethodTraceAspect("FormAspectBindings.SecondKeyEventMethodTrace");

    public static readonly MethodTraceAspect ThirdEventArgsMethodTrace = new MethodTraceAspect("FormAspectBindings.ThirdEventArgsMethodTrace");

    public static readonly MethodTraceAspect SecondEventArgsMethodTrace = new MethodTraceAspect("FormAspectBindings.SecondEventArgsMethodTrace");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Noop()
    {
    }
}
