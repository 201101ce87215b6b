/*
 * Wraps a prepared DynamicMethod so callers can get a delegate of the stored type bound to a
 * chosen target.
 */
using System;
using System.Reflection.Emit;

internal sealed class DynamicDelegateFactory {
    private DynamicMethod dynamicMethod;
    private Type delegateType;
    public Delegate CreateBoundDelegate(object target) {
        Delegate result = this.dynamicMethod.CreateDelegate(delegateType, target);
        return result;
    }
} // class DynamicDelegateFactory
