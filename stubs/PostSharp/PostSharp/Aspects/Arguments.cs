// Stands in for PostSharp.Aspects.Arguments (PostSharp.dll): the arguments of a woven method, handed to its aspects.
namespace PostSharp.Aspects
{
    public class Arguments
    {
        public static readonly Arguments Empty = new Arguments();
    }

    public class Arguments<T0> : Arguments
    {
        public T0 Arg0;

        public Arguments()
        {
        }

        public Arguments(T0 arg0)
        {
            Arg0 = arg0;
        }
    }

    public class Arguments<T0, T1> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;

        public Arguments()
        {
        }

        public Arguments(T0 arg0, T1 arg1)
        {
            Arg0 = arg0;
            Arg1 = arg1;
        }
    }

    public class Arguments<T0, T1, T2> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
    }

    public class Arguments<T0, T1, T2, T3, T4> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
        public T3 Arg3;
        public T4 Arg4;
    }

    public class Arguments<T0, T1, T2, T3, T4, T5, T6> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
        public T3 Arg3;
        public T4 Arg4;
        public T5 Arg5;
        public T6 Arg6;
    }
}
