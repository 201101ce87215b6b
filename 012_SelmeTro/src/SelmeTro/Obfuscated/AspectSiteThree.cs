using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>TextAnalyzer2</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>TextAnalyzer2</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class AspectSiteThree
{
    internal static OnMethodBoundaryAspect b;

    internal static OnMethodBoundaryAspect d;

    internal static void Initialize()
    {
        b = new LogAttribute();
        d = new LogAttribute();
    }
}
