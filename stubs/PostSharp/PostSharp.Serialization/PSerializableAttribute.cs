// Stands in for PostSharp.Serialization.PSerializableAttribute (PostSharp.dll): marks aspects PostSharp serializes.
using System;

namespace PostSharp.Serialization
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class PSerializableAttribute : Attribute
    {
    }
}
