// Holder of the BusyIndicator marker the weaver put on long-running grid commands; it carries no behaviour here.
using System;

internal static class MethodInternal
{
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class BusyIndicatorAttribute : Attribute
	{
	}
}
