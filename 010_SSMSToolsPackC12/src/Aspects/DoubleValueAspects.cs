using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class DoubleValueAspects
{
    internal static readonly OnMethodBoundaryAspect ConstructorTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect DGetterTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect DSetterTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect EGetterTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect ESetterTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect FGetterTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect GGetterTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect GSetterTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect MethodDTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect MethodGTrace = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect MethodJTrace = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Placeholder()
    {
    }
}
