using System;

namespace SSMSToolsPackB12.SqlHelpers
{
    /// <summary>
    /// Marks members that read the application settings (an aspect marker; no weaver runs here).
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ApplicationSettingsAwareAttribute : Attribute
    {
    }
}
