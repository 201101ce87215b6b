// The aspect instances the woven bodies of this part call (PostSharp keeps them in a holder class per
// woven type); each traces the exceptions its methods throw, which the woven body then rethrows.
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

internal static class LinkDialogInterceptors
{
	internal static readonly OnMethodBoundaryAspect CloseAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect LinkClickedAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect LinkDialogCtorAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect LoadAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect ShowAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect ShutdownAspect = new LogAttribute();

	internal static void Warmup()
	{
	}
}
