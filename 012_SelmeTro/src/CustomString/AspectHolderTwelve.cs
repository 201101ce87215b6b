using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>StripColorMenu</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>StripColorMenu</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class AspectHolderTwelve
{
    internal static OnMethodBoundaryAspect Aspect10;

    internal static OnMethodBoundaryAspect Aspect11;

    internal static OnMethodBoundaryAspect Aspect12;

    internal static OnMethodBoundaryAspect Aspect13;

    internal static OnMethodBoundaryAspect Aspect14;

    internal static OnMethodBoundaryAspect Aspect2;

    internal static OnMethodBoundaryAspect Aspect3;

    internal static OnMethodBoundaryAspect Aspect4;

    internal static OnMethodBoundaryAspect Aspect5;

    internal static OnMethodBoundaryAspect Aspect6;

    internal static OnMethodBoundaryAspect Aspect7;

    internal static OnMethodBoundaryAspect Aspect8;

    internal static OnMethodBoundaryAspect Aspect9;

    internal static void Initialize()
    {
        Aspect10 = new LogAttribute();
        Aspect11 = new LogAttribute();
        Aspect12 = new LogAttribute();
        Aspect13 = new LogAttribute();
        Aspect14 = new LogAttribute();
        Aspect2 = new LogAttribute();
        Aspect3 = new LogAttribute();
        Aspect4 = new LogAttribute();
        Aspect5 = new LogAttribute();
        Aspect6 = new LogAttribute();
        Aspect7 = new LogAttribute();
        Aspect8 = new LogAttribute();
        Aspect9 = new LogAttribute();
    }
}
