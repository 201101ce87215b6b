/*
 * Binds the stored DynamicMethod to a target object and returns a delegate of the stored delegate
 * type.
 */
using System;
using System.Reflection.Emit;
internal sealed class DelegateBinder
{
	private DynamicMethod _method;
	private Type _delegateType;
	public Delegate CreateBoundDelegate(object target)
	{
		Delegate result = this._method.CreateDelegate(this._delegateType, target);
		return result;
	}
}
