// The aspect instances the woven bodies of this part call (PostSharp keeps them in a holder class per
// woven type); each traces the exceptions its methods throw, which the woven body then rethrows.
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

internal static class HelperBindings
{
	internal static readonly OnMethodBoundaryAspect BuildAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect ConvertTextAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect FormatTextAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect HelperInitAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect PairCtorAspect = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect ParseTextAspect = new LogAttribute();

	internal static void PrimeHelperBindings()
	{
	}
}
