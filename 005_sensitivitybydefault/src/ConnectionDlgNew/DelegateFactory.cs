/*
 * Wraps a prebuilt dynamic method so it can be turned into a delegate of the stored type, bound to
 * a given target object.
 */
using System;
using System.Reflection.Emit;

internal sealed class DelegateFactory
{
    private DynamicMethod method;
    private Type delegateType;

    public Delegate Bind(object target)
    {
        return this.method.CreateDelegate(this.delegateType, target);
    }
}
