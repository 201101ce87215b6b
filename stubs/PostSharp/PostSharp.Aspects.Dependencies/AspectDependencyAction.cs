// Stands in for PostSharp.Aspects.Dependencies (PostSharp.dll): the code imports the namespace and names none of its
// types; this one type gives the namespace a member.
namespace PostSharp.Aspects.Dependencies
{
    public enum AspectDependencyAction
    {
        None,
        Order,
        Require,
        Conflict,
        Commute
    }
}
