/*
 * Builds and caches, per type, an array of name/getter pairs for each public property, where every
 * getter takes an untyped object and returns the property value as object. GetAccessors makes a
 * strongly typed open delegate from the property's get method. It then passes that delegate to the
 * generic CallInnerDelegate, found by reflection and closed over the declaring and property types,
 * which wraps it as Func<object, object>.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

public class PropertyMapper
    {
        private static readonly MethodInfo CallInnerDelegateMi = typeof(PropertyMapper).GetMethod(StringConstants.fe(21589), (BindingFlags)IntConstants.fi(119));
        private static readonly ConcurrentDictionary<Type, PropertyMapper[]> FpIndexCache = new ConcurrentDictionary<Type, PropertyMapper[]>();

        public string Name { get; set; }

        public Func<object, object> Getter { get; set; }

        public static PropertyMapper[] GetAccessors(Type type)
        {
            // GetOrAdd may run the factory more than once under concurrent first calls for one
            // type, but only one array is kept and returned to all callers.
            return FpIndexCache.GetOrAdd(type,
                _ => type.GetProperties().Select(
                    a =>
                        {
                            var getMethod = a.GetGetMethod(true);
                            var declType = a.DeclaringType;
                            var propType = a.PropertyType;
                            var deleg = Delegate.CreateDelegate(typeof(Func<,>).MakeGenericType(declType, propType), getMethod);
                            var innerDeleg = CallInnerDelegateMi.MakeGenericMethod(declType, propType).Invoke(null, new[] { deleg }) as Func<object, object>;
                            return new PropertyMapper
                            {
                                Name = a.Name,
                                Getter = innerDeleg
                            };
                        }
                    ).ToArray());
        }

        private static Func<object, object> CallInnerDelegate<TClass, TResult>(Func<TClass, TResult> deleg)
        {
            return a =>
            {
                // The cast throws InvalidCastException when the object is not a TClass, so callers
                // must pass an instance of the property's declaring type.
                var result = deleg((TClass)a);

                return result;
            };
        }
    }
