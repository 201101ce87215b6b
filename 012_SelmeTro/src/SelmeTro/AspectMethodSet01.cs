using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>PageExportForm</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>PageExportForm</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class AspectMethodSet01
{
    internal static OnMethodBoundaryAspect Aspect01;

    internal static OnMethodBoundaryAspect Aspect03;

    internal static OnMethodBoundaryAspect Aspect04;

    internal static OnMethodBoundaryAspect Aspect05;

    internal static OnMethodBoundaryAspect Aspect06;

    internal static OnMethodBoundaryAspect Aspect07;

    internal static OnMethodBoundaryAspect Aspect08;

    internal static OnMethodBoundaryAspect Aspect09;

    internal static OnMethodBoundaryAspect Aspect10;

    internal static OnMethodBoundaryAspect Aspect11;

    internal static OnMethodBoundaryAspect Aspect12;

    internal static OnMethodBoundaryAspect Aspect13;

    internal static OnMethodBoundaryAspect Aspect14;

    internal static OnMethodBoundaryAspect Aspect15;

    internal static OnMethodBoundaryAspect Aspect16;

    internal static OnMethodBoundaryAspect Aspect17;

    internal static OnMethodBoundaryAspect Aspect18;

    internal static OnMethodBoundaryAspect Aspect19;

    internal static OnMethodBoundaryAspect Aspect20;

    internal static OnMethodBoundaryAspect Aspect21;

    internal static OnMethodBoundaryAspect Aspect22;

    internal static void Initialize()
    {
        Aspect01 = new LogAttribute();
        Aspect03 = new LogAttribute();
        Aspect04 = new LogAttribute();
        Aspect05 = new LogAttribute();
        Aspect06 = new LogAttribute();
        Aspect07 = new LogAttribute();
        Aspect08 = new LogAttribute();
        Aspect09 = new LogAttribute();
        Aspect10 = new LogAttribute();
        Aspect11 = new LogAttribute();
        Aspect12 = new LogAttribute();
        Aspect13 = new LogAttribute();
        Aspect14 = new LogAttribute();
        Aspect15 = new LogAttribute();
        Aspect16 = new LogAttribute();
        Aspect17 = new LogAttribute();
        Aspect18 = new LogAttribute();
        Aspect19 = new LogAttribute();
        Aspect20 = new LogAttribute();
        Aspect21 = new LogAttribute();
        Aspect22 = new LogAttribute();
    }
}
