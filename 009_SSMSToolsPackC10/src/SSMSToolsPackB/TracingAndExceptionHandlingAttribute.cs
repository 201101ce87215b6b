// Until 008_Helpers joins the build: 008_Helpers/src/SSMSToolsPackB/Diagnostics/TracingAndExceptionHandlingAttribute.cs
// is the full copy of this aspect (tracing of entry and exit); here only what 009 calls, RuntimeInitialize and
// the tracing of a thrown exception. Remove this file when 008's copy builds.
using System;
using System.Diagnostics;
using System.Reflection;
using PostSharp.Aspects;

namespace SSMSToolsPackB.Diagnostics
{
	[Serializable]
	public class TracingAndExceptionHandlingAttribute : OnMethodBoundaryAspect
	{
		private string _runtimeMethodName;

		public override void RuntimeInitialize(MethodBase method)
		{
			this._runtimeMethodName = method.DeclaringType.Name + "." + method.Name;
		}

		public override void OnException(MethodExecutionArgs args)
		{
			Trace.WriteLine(this._runtimeMethodName + ": " + args.Exception);
		}
	}
}
