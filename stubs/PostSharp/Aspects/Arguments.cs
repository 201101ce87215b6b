// Stand-in for PostSharp.Aspects.Arguments: the arguments of a woven method, handed to its aspects.
namespace PostSharp.Aspects
{
    public abstract class Arguments
    {
        public static readonly Arguments Empty = new PostSharp.Aspects.Internals.Arguments<object>();

        public abstract object[] ToArray();
    }
}
