// Stands in for PostSharp.Aspects.FlowBehavior (PostSharp.dll): what a woven body does after an aspect's handler.
namespace PostSharp.Aspects
{
    public enum FlowBehavior
    {
        Default,
        Continue,
        RethrowException,
        Return,
        ThrowException,
        Yield
    }
}
