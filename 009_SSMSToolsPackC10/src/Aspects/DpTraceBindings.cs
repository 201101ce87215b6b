// The aspect instances the woven bodies of this part call (PostSharp keeps them in a holder class per
// woven type); each traces the exceptions its methods throw, which the woven body then rethrows.
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

internal static class DpTraceBindings
{
	internal static readonly OnMethodBoundaryAspect DpConstructorAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpEAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpGetEAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpGetFAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpGetGAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpGetHAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpGetIAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpSetEAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpSetFAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpSetHAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect DpSetIAspect = new LogAttribute();

	internal static void Warmup()
	{
	}
}
