// Stands in for PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute (PostSharp.dll): marks woven code.
using System;

namespace PostSharp.Aspects.Internals
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DebuggerAspectGeneratedCodeAttribute : Attribute
    {
    }
}
