// Stands in for PostSharp.Aspects.FlowBehavior (PostSharp.dll): what a woven method does after its aspect ran.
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
