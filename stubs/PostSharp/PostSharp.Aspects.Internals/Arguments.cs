// Stands in for PostSharp.Aspects.Internals.Arguments<...> (PostSharp.dll): typed argument holders.
namespace PostSharp.Aspects.Internals
{
    public class Arguments<T0> : PostSharp.Aspects.Arguments
    {
        public T0 Arg0;
    }

    public class Arguments<T0, T1> : PostSharp.Aspects.Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
    }

    public class Arguments<T0, T1, T2> : PostSharp.Aspects.Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
    }
}
