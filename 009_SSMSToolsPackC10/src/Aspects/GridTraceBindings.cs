// The aspect instances the woven bodies of this part call (PostSharp keeps them in a holder class per
// woven type); each traces the exceptions its methods throw, which the woven body then rethrows.
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

internal static class GridTraceBindings
{
	internal static readonly OnMethodBoundaryAspect TargetMethod1Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod2Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod3Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod4Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod5Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod6Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod7Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod8Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod9Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod10Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod11Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod12Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod13Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod14Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod15Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod16Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod17Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod18Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod19Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod20Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod21Attribute = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect TargetMethod22Attribute = new LogAttribute();

	internal static void Placeholder()
	{
	}
}
