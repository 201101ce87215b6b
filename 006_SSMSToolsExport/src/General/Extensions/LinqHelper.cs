/*
 * Builds, per type, an array of name-and-getter pairs for its public properties and caches it in
 * TypeProps. Each getter is a typed delegate over the property's get method, wrapped in a closure.
 * The closure casts the object argument to the declaring type and returns the result as object.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

public class PropertyAccessor
{
	public string Name { get; set; }
	public Func<object, object> Getter { get; set; }

	public static PropertyAccessor[] GetPropertyAccessors(Type t)
	{
		// GetOrAdd may run the factory more than once under concurrent calls for one type, but
		// only one array is stored and returned.
		return TypeProps.GetOrAdd(t, _ =>
			_.GetProperties()
				.Select(property => new PropertyAccessor
				{
					Name = property.Name,
					Getter = CreateGetter(property),
				})
				.ToArray()
		);
	}

	static readonly ConcurrentDictionary<Type, PropertyAccessor[]> TypeProps = new ConcurrentDictionary<Type, PropertyAccessor[]>();

	static readonly MethodInfo TransformerMethod = typeof(PropertyAccessor)
		.GetMethod("CallInnerDelegate", BindingFlags.Static | BindingFlags.NonPublic);

	static Func<object, object> CallInnerDelegate<TClass, TResult>(Func<TClass, TResult> deleg)
	{
		return target => deleg((TClass)target);
	}

	static Func<object, object> CreateGetter(PropertyInfo prop)
	{
		var getMethod = prop.GetGetMethod(nonPublic: true);

		var declaringType = prop.DeclaringType;
		var propertyType = prop.PropertyType;
		var delType = typeof(Func<,>).MakeGenericType(declaringType, propertyType);
		var getter = Delegate.CreateDelegate(delType, getMethod);
		// Invoking the generic CallInnerDelegate by reflection lets the closure use the real
		// types. For example, a Func<Foo,int> becomes target => (object)deleg((Foo)target), and a
		// target that is not a Foo throws InvalidCastException.
		var transformerMethod = TransformerMethod.MakeGenericMethod(new[] { declaringType, propertyType });
		return (Func<object, object>)transformerMethod.Invoke(null, new object[] { getter });
	}
}
