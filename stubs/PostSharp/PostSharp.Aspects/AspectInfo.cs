// Stand-in for PostSharp.Aspects.AspectInfo: what the weaver knows of an aspect at compile time.
namespace PostSharp.Aspects
{
    public class AspectInfo
    {
    }
}
