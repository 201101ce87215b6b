// Stands in for PostSharp.Extensibility.MulticastAttribute (PostSharp.dll): base of aspect attributes.
using System;

namespace PostSharp.Extensibility
{
    public abstract class MulticastAttribute : Attribute
    {
        public bool AttributeExclude { get; set; }
    }
}
