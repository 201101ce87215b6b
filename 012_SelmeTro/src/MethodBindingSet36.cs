using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>CacheEntry</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>CacheEntry</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class MethodBindingSet36
{
    internal static OnMethodBoundaryAspect b;

    internal static OnMethodBoundaryAspect d;

    internal static OnMethodBoundaryAspect f;

    internal static OnMethodBoundaryAspect h;

    internal static OnMethodBoundaryAspect j;

    internal static OnMethodBoundaryAspect l;

    internal static OnMethodBoundaryAspect n;

    internal static void Initialize()
    {
        b = new LogAttribute();
        d = new LogAttribute();
        f = new LogAttribute();
        h = new LogAttribute();
        j = new LogAttribute();
        l = new LogAttribute();
        n = new LogAttribute();
    }
}
