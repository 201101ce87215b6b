using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>VariableCollector</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>VariableCollector</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class MethodCacheHolder34
{
    internal static OnMethodBoundaryAspect b;

    internal static OnMethodBoundaryAspect d;

    internal static OnMethodBoundaryAspect f;

    internal static OnMethodBoundaryAspect h;

    internal static OnMethodBoundaryAspect j;

    internal static OnMethodBoundaryAspect l;

    internal static OnMethodBoundaryAspect n;

    internal static OnMethodBoundaryAspect p;

    internal static OnMethodBoundaryAspect r;

    internal static void Initialize()
    {
        b = new LogAttribute();
        d = new LogAttribute();
        f = new LogAttribute();
        h = new LogAttribute();
        j = new LogAttribute();
        l = new LogAttribute();
        n = new LogAttribute();
        p = new LogAttribute();
        r = new LogAttribute();
    }
}
