// Stand-in for PostSharp.Aspects.Internals.Arguments<T0..T6>: the typed argument holder of a woven method with seven
// parameters.
namespace PostSharp.Aspects.Internals
{
    public class Arguments<T0, T1, T2, T3, T4, T5, T6> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
        public T3 Arg3;
        public T4 Arg4;
        public T5 Arg5;
        public T6 Arg6;

        public override object[] ToArray()
        {
            return new object[] { Arg0, Arg1, Arg2, Arg3, Arg4, Arg5, Arg6 };
        }
    }
}
