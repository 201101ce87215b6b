using System;

namespace SSMSToolsPack12
{
    /// <summary>
    /// Marks a class whose calls are logged (a marker; no weaver runs here).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class NLogAttribute : Attribute
    {
    }
}
