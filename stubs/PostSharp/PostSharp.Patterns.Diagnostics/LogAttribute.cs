// Stand-in for PostSharp.Patterns.Diagnostics.LogAttribute: traces the entry and the exception of a method.
using System;
using System.Diagnostics;
using PostSharp.Aspects;

namespace PostSharp.Patterns.Diagnostics
{
    [Serializable]
    public class LogAttribute : OnMethodBoundaryAspect
    {
        public override void OnEntry(MethodExecutionArgs args)
        {
            Trace.WriteLine("Entering " + args.Instance);
        }

        public override void OnException(MethodExecutionArgs args)
        {
            Trace.WriteLine(args.Exception);
        }
    }
}
