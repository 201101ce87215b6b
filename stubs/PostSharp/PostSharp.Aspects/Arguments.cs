// Stands in for PostSharp.Aspects.Arguments (PostSharp.dll): the arguments of an intercepted method.
namespace PostSharp.Aspects
{
    public class Arguments
    {
        public static readonly Arguments Empty = new Arguments();
    }
}
