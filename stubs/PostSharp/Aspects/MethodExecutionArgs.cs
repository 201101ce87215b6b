// Stand-in for PostSharp.Aspects.MethodExecutionArgs: what a woven method hands its boundary aspects.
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
