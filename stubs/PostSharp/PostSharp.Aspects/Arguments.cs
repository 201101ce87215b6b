// Stand-in for PostSharp.Aspects.Arguments: the arguments of the intercepted call.
namespace PostSharp.Aspects
{
    public class Arguments
    {
        /// <summary>The arguments of a method without parameters.</summary>
        public static readonly Arguments Empty = new Arguments();

        private readonly object[] values;

        public Arguments(params object[] values)
        {
            this.values = values ?? new object[0];
        }

        public virtual object[] ToArray()
        {
            return (object[])values.Clone();
        }
    }
}
