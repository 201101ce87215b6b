// Stands in for PostSharp.Aspects.Internals.Arguments<T> (PostSharp.dll): one argument of a woven method.
namespace PostSharp.Aspects.Internals
{
    public class Arguments<T> : Arguments
    {
        public T Arg0;
    }
}
