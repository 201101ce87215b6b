// Stands in for PostSharp.Aspects.OnMethodBoundaryAspect (PostSharp.dll): the aspect woven bodies call on
// entry, exit and exception. Its default leaves FlowBehavior as it is, so the woven body rethrows.
using PostSharp.Extensibility;

namespace PostSharp.Aspects
{
    public abstract class OnMethodBoundaryAspect : MulticastAttribute
    {
        public virtual void OnEntry(MethodExecutionArgs args)
        {
        }

        public virtual void OnExit(MethodExecutionArgs args)
        {
        }

        public virtual void OnException(MethodExecutionArgs args)
        {
        }
    }
}
