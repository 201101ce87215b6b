// Stands in for PostSharp.Patterns.Diagnostics.LogAttribute (PostSharp.Patterns.Diagnostics.dll): the logging
// aspect; here it traces the entry, exit and exception of the woven method.
using System.Diagnostics;
using PostSharp.Aspects;
using PostSharp.Serialization;

namespace PostSharp.Patterns.Diagnostics
{
    [PSerializable]
    public class LogAttribute : OnMethodBoundaryAspect
    {
        public override void OnEntry(MethodExecutionArgs args)
        {
            Trace.WriteLine("Entering " + args.Instance);
        }

        public override void OnException(MethodExecutionArgs args)
        {
            Trace.WriteLine("Exception: " + args.Exception);
        }
    }
}
