// The aspect instances the woven bodies of this part call (PostSharp keeps them in a holder class per
// woven type); each traces the exceptions its methods throw, which the woven body then rethrows.
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

internal static class LookupAspects
{
	internal static readonly OnMethodBoundaryAspect CtorAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect LookupOneAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect LookupThreeAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect LookupTwoAspect = new LogAttribute();

	internal static void Warmup()
	{
	}
}
