using System;

namespace SSMSToolsPackB.Diagnostics
{
    /// <summary>
    /// Marks a class whose methods are traced and whose exceptions are handled by the aspect weaver (no weaver runs here).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class TracingAndExceptionHandlingAttribute : Attribute
    {
    }
}
