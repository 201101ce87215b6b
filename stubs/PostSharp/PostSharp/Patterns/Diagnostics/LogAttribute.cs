// Stands in for PostSharp.Patterns.Diagnostics.LogAttribute (PostSharp.Patterns.Diagnostics.dll); no weaver runs.
using System;
using PostSharp.Extensibility;

namespace PostSharp.Patterns.Diagnostics
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class LogAttribute : MulticastAttribute
    {
    }
}
