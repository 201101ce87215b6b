// Stand-in for PostSharp.Extensibility.MulticastAttribute: the base of aspect attributes (AttributeExclude takes a
// member out of an aspect put on its class).
using System;

namespace PostSharp.Extensibility
{
    [Serializable]
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class MulticastAttribute : Attribute
    {
        public bool AttributeExclude { get; set; }
    }
}
