// The aspect instances of the woven ControlColors and PanelLayout members (PostSharp's serialized aspect array),
// read by ControlMethodAspectHolder and LabelConstructorAspectHolder.
using SSMSToolsPackB.Diagnostics;

internal static class AspectData
{
	internal static readonly object[] Aspects = new object[] { new TracingAndExceptionHandlingAttribute(), new TracingAndExceptionHandlingAttribute(), new TracingAndExceptionHandlingAttribute() };
}
