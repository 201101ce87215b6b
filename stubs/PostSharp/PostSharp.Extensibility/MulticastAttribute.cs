// Stands in for PostSharp.Extensibility.MulticastAttribute (PostSharp.dll): base of aspects; AttributeExclude
// takes a member out of an aspect put on its class.
using System;

namespace PostSharp.Extensibility
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class MulticastAttribute : Attribute
    {
        public bool AttributeExclude { get; set; }
    }
}
