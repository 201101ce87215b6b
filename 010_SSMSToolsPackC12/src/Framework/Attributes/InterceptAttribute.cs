using System;

namespace SSMSToolsPackB12
{
    /// <summary>
    /// Names the aspect that intercepts the public methods of a class (a marker; no weaver runs here).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class InterceptAttribute : Attribute
    {
        public InterceptAttribute(Type aspectType)
        {
            AspectType = aspectType;
        }

        public Type AspectType { get; private set; }
    }
}
