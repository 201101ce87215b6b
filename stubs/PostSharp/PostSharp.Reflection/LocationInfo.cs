// Stands in for PostSharp.Reflection.LocationInfo (PostSharp.dll). The built files only import this namespace
// (no member is called); this one type lets the namespace exist.
using System.Reflection;

namespace PostSharp.Reflection
{
    public sealed class LocationInfo
    {
        public LocationInfo(MemberInfo member)
        {
            Name = member.Name;
        }

        public string Name { get; }
    }
}
