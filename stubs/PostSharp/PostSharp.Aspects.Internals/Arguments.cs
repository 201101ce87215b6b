// Stand-in for PostSharp.Aspects.Internals.Arguments<T0..T4>: the typed argument holders woven code creates.
namespace PostSharp.Aspects.Internals
{
    public class Arguments<T0> : Arguments
    {
        public T0 Arg0;

        public override object[] ToArray()
        {
            return new object[] { Arg0 };
        }
    }

    public class Arguments<T0, T1> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;

        public override object[] ToArray()
        {
            return new object[] { Arg0, Arg1 };
        }
    }

    public class Arguments<T0, T1, T2> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;

        public override object[] ToArray()
        {
            return new object[] { Arg0, Arg1, Arg2 };
        }
    }

    public class Arguments<T0, T1, T2, T3> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
        public T3 Arg3;

        public override object[] ToArray()
        {
            return new object[] { Arg0, Arg1, Arg2, Arg3 };
        }
    }

    public class Arguments<T0, T1, T2, T3, T4> : Arguments
    {
        public T0 Arg0;
        public T1 Arg1;
        public T2 Arg2;
        public T3 Arg3;
        public T4 Arg4;

        public override object[] ToArray()
        {
            return new object[] { Arg0, Arg1, Arg2, Arg3, Arg4 };
        }
    }
}
