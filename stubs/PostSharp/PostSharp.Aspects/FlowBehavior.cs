// Stand-in for PostSharp.Aspects.FlowBehavior: how the method goes on after an aspect's handler.
namespace PostSharp.Aspects
{
    public enum FlowBehavior
    {
        Default,
        Continue,
        RethrowException,
        Return,
        ThrowException
    }
}
