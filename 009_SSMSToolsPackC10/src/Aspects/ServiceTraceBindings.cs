// The aspect instances the woven bodies of this part call (PostSharp keeps them in a holder class per
// woven type); each traces the exceptions its methods throw, which the woven body then rethrows.
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

internal static class ServiceTraceBindings
{
	internal static readonly OnMethodBoundaryAspect Trace03 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect Trace04 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect Trace05 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect Trace07 = new LogAttribute();
}
