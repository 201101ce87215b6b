using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>ItemPickerForm</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>ItemPickerForm</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class MethodBindingSet07
{
    internal static OnMethodBoundaryAspect b;

    internal static OnMethodBoundaryAspect d;

    internal static OnMethodBoundaryAspect f;

    internal static void Initialize()
    {
        b = new LogAttribute();
        d = new LogAttribute();
        f = new LogAttribute();
    }
}
