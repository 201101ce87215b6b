// Stands in for PostSharp.Aspects.MethodExecutionArgs (PostSharp.dll): what a woven method hands its aspects on
// entry, exception and exit; an aspect's FlowBehavior tells the method how to go on after an exception.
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

        public object Instance { get; set; }

        public Arguments Arguments { get; }

        public Exception Exception { get; set; }

        public FlowBehavior FlowBehavior { get; set; }

        public object ReturnValue { get; set; }
    }
}
