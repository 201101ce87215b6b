// The aspect instances the woven bodies of this part call (PostSharp keeps them in a holder class per
// woven type); each traces the exceptions its methods throw, which the woven body then rethrows.
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

internal static class MidAspectBindings
{
	internal static readonly OnMethodBoundaryAspect Target1Aspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect Target3Aspect = new LogAttribute();

	internal static void Initialize()
	{
	}
}
