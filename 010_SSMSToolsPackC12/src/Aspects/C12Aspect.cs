using PostSharp.Aspects;

/// <summary>
/// The aspect the woven methods of part 010 call on entry, exit and exception: no tracing of its own, so the
/// woven code goes on as written (an exception is rethrown).
/// </summary>
internal sealed class C12Aspect : OnMethodBoundaryAspect
{
}
