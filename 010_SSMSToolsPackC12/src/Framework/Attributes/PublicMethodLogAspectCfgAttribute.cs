using System;

namespace SSMSToolsPackB12
{
    /// <summary>
    /// What <see cref="PublicMethodLogAspect"/> does on an exception.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PublicMethodLogAspectCfgAttribute : Attribute
    {
        public Enums.AspectOptionEnum ErrorActionForException { get; set; }

        public Enums.AspectOptionEnum ErrorActionForActionOnOuterCode { get; set; }
    }
}
