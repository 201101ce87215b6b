/*
 * Resolves one method and one constructor of ControlColors, plus a seven-parameter constructor of
 * PanelLayout, and binds each to a tracing attribute taken from AspectData.Aspects at a fixed
 * index. The static constructors do the setup. Calling the empty Touch method forces that setup to
 * run before any handle is read.
 */
using SSMSToolsPackB.Diagnostics;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

internal sealed class ControlMethodAspectHolder
{
	internal static MethodBase ControlMethodBase;

	internal static readonly TracingAndExceptionHandlingAttribute ControlMethodTracing;

	internal static MethodBase ControlConstructorBase;

	internal static readonly TracingAndExceptionHandlingAttribute ControlConstructorTracing;

	public static void Touch()
	{
	}

	static ControlMethodAspectHolder()
	{
		// Only a public FindColor that takes exactly one Control parameter matches this lookup.
		ControlMethodBase = typeof(ControlColors).GetMethod("FindColor", new Type[] { typeof(Control) });
		// Indexes 0 to 2 are shared out across both holders, and each cast fails if that entry is
		// not a TracingAndExceptionHandlingAttribute.
		ControlMethodTracing = (TracingAndExceptionHandlingAttribute)AspectData.Aspects[0];
		ControlMethodTracing.RuntimeInitialize(ControlMethodBase);
		// An empty Type array selects the public parameterless constructor.
		ControlConstructorBase = typeof(ControlColors).GetConstructor(new Type[] { });
		ControlConstructorTracing = (TracingAndExceptionHandlingAttribute)AspectData.Aspects[1];
		ControlConstructorTracing.RuntimeInitialize(ControlConstructorBase);
	}
}

internal sealed class LabelConstructorAspectHolder
{
	internal static MethodBase LabelConstructorBase;

	internal static readonly TracingAndExceptionHandlingAttribute LabelConstructorTracing;

	public static void Touch()
	{
	}

	static LabelConstructorAspectHolder()
	{
		// The types must match the constructor's parameters one for one and in this order, or
		// GetConstructor finds nothing.
		LabelConstructorBase = typeof(PanelLayout).GetConstructor(new Type[] { typeof(string), typeof(bool), typeof(bool), typeof(int), typeof(Color), typeof(string), typeof(Color) });
		LabelConstructorTracing = (TracingAndExceptionHandlingAttribute)AspectData.Aspects[2];
		LabelConstructorTracing.RuntimeInitialize(LabelConstructorBase);
	}
}
