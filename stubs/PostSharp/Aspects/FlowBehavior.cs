// Stand-in for PostSharp.Aspects.FlowBehavior: what a woven method does after an aspect's OnException.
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
