// Stand-in for PostSharp.Aspects.OnMethodBoundaryAspect: the aspect woven bodies call on entry, exit and
// exception. The base does nothing: an exception keeps FlowBehavior.Default, so the woven body rethrows it.
using System;
using System.Reflection;
using PostSharp.Extensibility;

namespace PostSharp.Aspects
{
    [Serializable]
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class OnMethodBoundaryAspect : MulticastAttribute
    {
        public virtual void RuntimeInitialize(MethodBase method)
        {
        }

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
