/*
 * Selects members by exact type equality rather than by conversion, taking the first match in
 * array order and returning null if none fits. An optional return type and generic arguments,
 * fixed at construction, filter the methods. Generic definitions are closed over the arguments
 * before any other check. Parameters are compared through ArgumentsMatch for runtime values and
 * through TypesMatch for declared types.
 */
using System;
using System.Reflection;
using System.Globalization;

internal sealed class ReflectionBinder : Binder
{
	private Type returnType;

	private Type[] genericArguments;

	private bool isGeneric;

	public ReflectionBinder()
	{
	}

	public ReflectionBinder(Type returnType)
	{
		this.returnType = returnType;
	}

	public ReflectionBinder(Type returnType, Type[] genericArguments)
	{
		this.returnType = returnType;
		this.genericArguments = genericArguments;
		// A null or empty array leaves isGeneric false, so the method selectors then accept only
		// non-generic methods.
		this.isGeneric = genericArguments != null && genericArguments.Length != 0;
	}

	/// <summary>
	/// Returns the first field whose declared type equals value's runtime type exactly, so a field
	/// typed as a base class or interface doesn't match.
	/// </summary>
	public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, CultureInfo culture)
	{
		bool matches;
		FieldInfo result = null;
		foreach (FieldInfo fieldInfo in match)
		{
			matches = fieldInfo.FieldType.Equals(value.GetType());
			if (matches)
			{
				result = fieldInfo;
				break;
			}
		}
		return result;
	}

	public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, CultureInfo culture, string[] names, out object state)
	{
		state = null;
		for (int i = 0; i < match.Length; i++)
		{
			MethodBase method = match[i];
			if (isGeneric != method.IsGenericMethodDefinition)
			{
				continue;
			}
			MethodInfo methodInfo = method as MethodInfo;
			if (methodInfo != null)
			{
				if (isGeneric)
				{
					try
					{
						// MakeGenericMethod throws on a constraint or arity mismatch, and such a
						// candidate is skipped instead of failing the bind.
						method = methodInfo = methodInfo.MakeGenericMethod(genericArguments);
					}
					catch (Exception)
					{
						continue;
					}
				}
				if (returnType != null && !methodInfo.ReturnType.Equals(returnType))
				{
					continue;
				}
			}
			ParameterInfo[] parameters = method.GetParameters();
			if (ArgumentsMatch(parameters, args))
			{
				return method;
			}
		}
		return null;
	}

	public override object ChangeType(object value, Type type, CultureInfo culture)
	{
		try
		{
			// Convert.ChangeType is called without a culture. An unsupported cast yields null, but
			// a format or overflow failure still throws.
			object result = Convert.ChangeType(value, type);
			return result;
		}
		catch (InvalidCastException)
		{
			return null;
		}
	}

	public override void ReorderArgumentArray(ref object[] args, object state)
	{
	}

	public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers)
	{
		for (int i = 0; i < match.Length; i++)
		{
			MethodBase method = match[i];
			if (isGeneric != method.IsGenericMethodDefinition)
			{
				continue;
			}
			if (isGeneric)
			{
				Type[] arguments = method.GetGenericArguments();
				// The type-parameter count is checked before MakeGenericMethod, so definitions
				// with the wrong number of parameters are dropped early.
				if (arguments.Length != genericArguments.Length)
				{
					continue;
				}
			}
			MethodInfo methodInfo = method as MethodInfo;
			if (methodInfo != null)
			{
				if (isGeneric)
				{
					try
					{
						method = methodInfo = methodInfo.MakeGenericMethod(genericArguments);
					}
					catch (Exception)
					{
						continue;
					}
				}
				if (returnType != null && !methodInfo.ReturnType.Equals(returnType))
				{
					continue;
				}
			}
			ParameterInfo[] parameters = method.GetParameters();
			if (TypesMatch(parameters, types))
			{
				return method;
			}
		}
		return null;
	}

	public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type propertyType, Type[] indexes, ParameterModifier[] modifiers)
	{
		foreach (PropertyInfo propertyInfo in match)
		{
			bool matches = propertyInfo.PropertyType.Equals(propertyType) && TypesMatch(propertyInfo.GetIndexParameters(), indexes);
			if (matches)
			{
				return propertyInfo;
			}
		}
		return null;
	}

	private bool ArgumentsMatch(ParameterInfo[] parameters, object[] args)
	{
		if (parameters.Length != args.Length)
		{
			return false;
		}
		for (int i = 0; i < parameters.Length; i++)
		{
			// Each argument's runtime type must equal the parameter type exactly, so an int value
			// fails against a long or object parameter.
			if (!parameters[i].ParameterType.Equals(args[i].GetType()))
			{
				return false;
			}
		}
		return true;
	}

	private static bool TypesMatch(ParameterInfo[] parameters, Type[] types)
	{
		if (parameters.Length != types.Length)
		{
			return false;
		}
		for (int i = 0; i < parameters.Length; i++)
		{
			if (!parameters[i].ParameterType.Equals(types[i]))
			{
				return false;
			}
		}
		return true;
	}
}
