// Stand-in for PostSharp.Aspects.Advices: the namespace two files import (no member of it is used); its base
// advice attribute.
using System;

namespace PostSharp.Aspects.Advices
{
    [AttributeUsage(AttributeTargets.Method)]
    public abstract class AdviceAttribute : Attribute
    {
    }
}
