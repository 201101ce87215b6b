// Stand-in for PostSharp.Patterns.Diagnostics.LogExceptionAttribute: traces the exceptions a method throws.
using System;
using System.Diagnostics;
using PostSharp.Aspects;

namespace PostSharp.Patterns.Diagnostics
{
    [Serializable]
    public class LogExceptionAttribute : OnMethodBoundaryAspect
    {
        public override void OnException(MethodExecutionArgs args)
        {
            Trace.WriteLine(args.Exception);
        }
    }
}
