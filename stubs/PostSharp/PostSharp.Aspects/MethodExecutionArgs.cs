// Stand-in for PostSharp.Aspects.MethodExecutionArgs: the intercepted call (arguments, exception, flow).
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

        /// <summary>The value the method returns when an aspect sets FlowBehavior.Return.</summary>
        public object ReturnValue { get; set; }
    }
}
