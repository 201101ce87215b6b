using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

/// <summary>
/// The aspects the woven bodies of <c>InsertStatementsPackage</c> call on entry, exit and exception (PostSharp's aspect holder);
/// <c>InsertStatementsPackage</c>'s static constructor calls <see cref="Initialize"/>.
/// </summary>
internal static class MethodCacheHolder49
{
    internal static OnMethodBoundaryAspect ab;

    internal static OnMethodBoundaryAspect ad;

    internal static OnMethodBoundaryAspect af;

    internal static OnMethodBoundaryAspect ah;

    internal static OnMethodBoundaryAspect aj;

    internal static OnMethodBoundaryAspect al;

    internal static OnMethodBoundaryAspect b;

    internal static OnMethodBoundaryAspect f;

    internal static OnMethodBoundaryAspect j;

    internal static OnMethodBoundaryAspect l;

    internal static OnMethodBoundaryAspect n;

    internal static OnMethodBoundaryAspect p;

    internal static OnMethodBoundaryAspect r;

    internal static OnMethodBoundaryAspect t;

    internal static OnMethodBoundaryAspect v;

    internal static OnMethodBoundaryAspect x;

    internal static OnMethodBoundaryAspect z;

    internal static void Initialize()
    {
        ab = new LogAttribute();
        ad = new LogAttribute();
        af = new LogAttribute();
        ah = new LogAttribute();
        aj = new LogAttribute();
        al = new LogAttribute();
        b = new LogAttribute();
        f = new LogAttribute();
        j = new LogAttribute();
        l = new LogAttribute();
        n = new LogAttribute();
        p = new LogAttribute();
        r = new LogAttribute();
        t = new LogAttribute();
        v = new LogAttribute();
        x = new LogAttribute();
        z = new LogAttribute();
    }
}
