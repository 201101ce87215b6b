using System;

/// <summary>Marks a type or constructor for the logging aspect (no weaver runs).</summary>
[AttributeUsage(AttributeTargets.All)]
internal sealed class PostSharpLogAspectAttribute : Attribute
{
}
