// Stands in for PostSharp.Aspects.FlowBehavior (PostSharp.dll).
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
