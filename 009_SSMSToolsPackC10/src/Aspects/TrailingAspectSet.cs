// The aspect instances the woven bodies of this part call (PostSharp keeps them in a holder class per
// woven type); each traces the exceptions its methods throw, which the woven body then rethrows.
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

internal static class TrailingAspectSet
{
	internal static readonly OnMethodBoundaryAspect MethodAspectSlot1 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect MethodAspectSlot2 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect MethodAspectSlot3 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect MethodAspectSlot4 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect MethodAspectSlot5 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect MethodAspectSlot6 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect MethodAspectSlot7 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect MethodAspectSlot8 = new LogAttribute();

	internal static readonly OnMethodBoundaryAspect MethodAspectSlot9 = new LogAttribute();

	internal static void Initialize()
	{
	}
}
