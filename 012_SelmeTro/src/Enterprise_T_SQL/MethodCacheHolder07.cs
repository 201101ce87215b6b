using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>SelmeTroServerGroup</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>SelmeTroServerGroup</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class MethodCacheHolder07
{
    internal static OnMethodBoundaryAspect b;

    internal static void Initialize()
    {
        b = new LogAttribute();
    }
}
