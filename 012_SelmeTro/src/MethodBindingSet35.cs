using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>ValueFormatter</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>ValueFormatter</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class MethodBindingSet35
{
    internal static OnMethodBoundaryAspect f;

    internal static OnMethodBoundaryAspect n;

    internal static void Initialize()
    {
        f = new LogAttribute();
        n = new LogAttribute();
    }
}
