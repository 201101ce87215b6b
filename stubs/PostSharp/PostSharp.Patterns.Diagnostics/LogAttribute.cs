// Stand-in for PostSharp.Patterns.Diagnostics.LogAttribute: traces the entry and exit of a method.
using System;
using System.Diagnostics;
using PostSharp.Aspects;

namespace PostSharp.Patterns.Diagnostics
{
    [Serializable]
    public class LogAttribute : OnMethodBoundaryAspect
    {
        public override void OnException(MethodExecutionArgs args)
        {
            Trace.WriteLine(args.Exception);
        }
    }
}
