using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>SelmeTroConnectionStringBuilder</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>SelmeTroConnectionStringBuilder</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class MethodCacheHolder09
{
    internal static OnMethodBoundaryAspect b;

    internal static void Initialize()
    {
        b = new LogAttribute();
    }
}
