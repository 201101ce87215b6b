// The SSMSToolsPackB aspect that marks feature members run safely (PostSharp wove its exception handling into
// the marked bodies; no weaver runs here, so the attribute only marks them).
using System;
using PostSharp.Aspects;

namespace SSMSToolsPackB.Aspects
{
	[Serializable]
	public class SafeRunAttribute : OnMethodBoundaryAspect
	{
	}
}
