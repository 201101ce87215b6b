/*
 * Caches, per type, an array of name and getter pairs for its properties, so values can be read as
 * objects without PropertyInfo.GetValue. CreateAccessor first binds each getter to a typed open
 * delegate. It then calls a generic helper, found by name, that wraps the delegate in a
 * DelegateAdapter. The adapter exposes it as Func<object, object>.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

public class PropertyAccessor
{
    /// <summary>
    /// GetOrAdd may run the factory more than once under concurrent calls for the same type, but
    /// only one array is kept.
    /// </summary>
    static readonly ConcurrentDictionary<Type, PropertyAccessor[]> Collection = new ConcurrentDictionary<Type, PropertyAccessor[]>();

    static readonly MethodInfo CallInnerDelegateMethod = typeof(PropertyAccessor).GetMethod(ResourceDecryptor.LookupString(19116), (BindingFlags) IntConstants.Get(119));

    public static PropertyAccessor[] GetPropertyAccessors(Type type)
    {
        return Collection.GetOrAdd(type, t => type.GetProperties().Select(PropertyAccessor.CreateAccessor).ToArray());
    }

    static PropertyAccessor CreateAccessor(PropertyInfo property)
    {
        var getMethod   = property.GetGetMethod(IntConstants.Get(1) != 0);
        Type typeInput  = property.DeclaringType;
        Type typeOutput = property.PropertyType;

        var delegateType = typeof(Func<, >);
        // With no target, an instance getter binds as an open delegate that takes the instance as
        // its argument; for string.Length this gives Func<string, int>.
        var deleg = Delegate.CreateDelegate(delegateType.MakeGenericType(new[] {typeInput, typeOutput}), getMethod);

        var callOpenDelegate = CallInnerDelegateMethod.MakeGenericMethod(new[] {typeInput, typeOutput});
        var parameters = new object[] {deleg};
        var inner      = (Func<object, object>) callOpenDelegate.Invoke(null, parameters);

        return new PropertyAccessor
        {
            Name     = property.Name,
            Accessor = inner
        };
    }

    static Func<object, object> CallInnerDelegate<TClass, TResult>(Func<TClass, TResult> deleg)
    {
        return new DelegateAdapter<TClass, TResult> {Callback = deleg}.Invoke;
    }

    private sealed class DelegateAdapter<TClass, TResult>
    {
        public Func<TClass, TResult> Callback;

        internal object Invoke(object obj)
        {
            // Casts the argument to the declaring type, so an object of another type throws
            // InvalidCastException; value-type results come back boxed.
            return Callback((TClass) obj);
        }
    }

    public string Name { get; set; }

    public Func<object, object> Accessor { get; set; }
}
