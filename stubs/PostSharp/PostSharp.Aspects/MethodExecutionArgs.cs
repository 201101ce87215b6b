// Stands in for PostSharp.Aspects.MethodExecutionArgs (PostSharp.dll): what a woven method hands its aspect.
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

        public object Instance { get; }

        public Arguments Arguments { get; }

        public Exception Exception { get; set; }

        public FlowBehavior FlowBehavior { get; set; }
    }
}
