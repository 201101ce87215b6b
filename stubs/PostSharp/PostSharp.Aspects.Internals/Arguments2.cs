// Stands in for PostSharp.Aspects.Internals.Arguments<T1, T2> (PostSharp.dll): two arguments of a woven method.
namespace PostSharp.Aspects.Internals
{
    public class Arguments<T1, T2> : Arguments
    {
        public T1 Arg0;

        public T2 Arg1;
    }
}
