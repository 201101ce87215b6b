// Stands in for PostSharp.Aspects.OnMethodBoundaryAspect (PostSharp.dll): the aspect a woven body calls on entry,
// exit and exception. The base does nothing, so the woven body goes on as written (an exception is rethrown).
using System;

namespace PostSharp.Aspects
{
    public class OnMethodBoundaryAspect : Attribute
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
