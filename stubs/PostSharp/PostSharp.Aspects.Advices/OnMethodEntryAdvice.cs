// Stands in for PostSharp.Aspects.Advices.OnMethodEntryAdvice (PostSharp.dll). The built files only import this
// namespace (no member is called); this one type lets the namespace exist.
using System;

namespace PostSharp.Aspects.Advices
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OnMethodEntryAdvice : Attribute
    {
    }
}
