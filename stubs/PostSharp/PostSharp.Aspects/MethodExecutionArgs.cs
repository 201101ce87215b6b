// Stands in for PostSharp.Aspects.MethodExecutionArgs (PostSharp.dll): what a woven body hands its aspect.
using System;

namespace PostSharp.Aspects
{
    public class MethodExecutionArgs
    {
        public MethodExecutionArgs(object instance, Arguments arguments)
        {
            Instance = instance;
            Arguments = arguments;
        }

        public object Instance { get; private set; }

        public Arguments Arguments { get; private set; }

        public Exception Exception { get; set; }

        public FlowBehavior FlowBehavior { get; set; }

        public object ReturnValue { get; set; }
    }
}
