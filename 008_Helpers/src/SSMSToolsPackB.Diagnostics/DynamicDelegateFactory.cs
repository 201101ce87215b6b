/*
 * Binds a stored dynamic method to a target, producing a delegate of the stored delegate type.
 */
using System;
using System.Reflection.Emit;

internal sealed class DynamicDelegateFactory
{
	private DynamicMethod method;

	private Type delegateType;

	public Delegate CreateBoundDelegate(object target)
	{
		return this.method.CreateDelegate(delegateType, target);
	}
}
