// Holder of the IsDebuggerInvokeEM marker the weaver put on grid-reading methods; it carries no behaviour here.
using System;

internal static class MethodInvocation
{
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class IsDebuggerInvokeEMAttribute : Attribute
	{
	}
}
