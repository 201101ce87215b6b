/// <summary>The weaver's holder of the [Log] aspect instances of one class (one per woven method).</summary>
internal static class TableReferenceVisitorBindings
{
    public static readonly MethodTraceAspect CollectAspect = new MethodTraceAspect("TableReferenceVisitorBindings.CollectAspect");

    public static readonly MethodTraceAspect NamedTableAspect = new MethodTraceAspect("TableReferenceVisitorBindings.NamedTableAspect");

    public static readonly MethodTraceAspect VisitorRunAspect = new MethodTraceAspect("TableReferenceVisitorBindings.VisitorRunAspect");

    public static readonly MethodTraceAspect VisitorCtorAspect = new MethodTraceAspect("TableReferenceVisitorBindings.VisitorCtorAspect");

    public static readonly MethodTraceAspect DerivedTableAspect = new MethodTraceAspect("TableReferenceVisitorBindings.DerivedTableAspect");

    public static readonly MethodTraceAspect FunctionTableAspect = new MethodTraceAspect("TableReferenceVisitorBindings.FunctionTableAspect");

    /// <summary>Called from the woven static constructor so that the aspects exist before the first call.</summary>
    public static void Reserved()
    {
    }
}
