using System;

/// <summary>
/// Aspect markers of the add-in.
/// </summary>
public static class Aspects
{
    /// <summary>Marks a class that runs in the SSMS Tools Pack context (a marker; no weaver runs here).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SSMSToolpackContextAspectAttribute : Attribute
    {
    }
}
