// Stand-in for PostSharp.Extensibility.MulticastAttribute: the base of aspect attributes (AttributeExclude).
using System;

namespace PostSharp.Extensibility
{
    [Serializable]
    public abstract class MulticastAttribute : Attribute
    {
        public bool AttributeExclude { get; set; }
    }
}
