// Marker attribute the obfuscator/weaver left on generated members; it carries no behaviour.
using System;

[AttributeUsage(AttributeTargets.All)]
internal sealed class CodeQualityIgnoreAttribute : Attribute
{
}
