// Stand-in for PostSharp.Aspects.OnMethodBoundaryAspect: an aspect called on a method's entry, exit and exception.
// No weaver runs here: code that the weaver would wrap calls these methods itself.
using System;
using System.Reflection;

namespace PostSharp.Aspects
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class OnMethodBoundaryAspect : PostSharp.Extensibility.MulticastAttribute
    {
        public virtual void CompileTimeInitialize(MethodBase method, AspectInfo aspectInfo)
        {
        }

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
