// Stands in for PostSharp.Patterns.Diagnostics (PostSharp.Patterns.Diagnostics.dll): the code imports the namespace
// and names none of its types; this one type gives the namespace a member.
using System;

namespace PostSharp.Patterns.Diagnostics
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LogAttribute : Attribute
    {
    }
}
