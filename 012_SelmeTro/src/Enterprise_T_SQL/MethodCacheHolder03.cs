using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>SelmeTroRatioRule</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>SelmeTroRatioRule</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class MethodCacheHolder03
{
    internal static OnMethodBoundaryAspect b;

    internal static void Initialize()
    {
        b = new LogAttribute();
    }
}
