// Stands in for PostSharp.Reflection (PostSharp.dll): the code imports the namespace and names none of its types;
// this one type gives the namespace a member.
namespace PostSharp.Reflection
{
    public enum LocationKind
    {
        Field,
        Property,
        Parameter,
        ReturnValue
    }
}
