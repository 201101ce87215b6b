/*
 * Holds a plain record of name, label, tag, active flag and level as public fields, with no logic.
 */
using PostSharp.Aspects;
using PostSharp.Aspects.Advices;
using System.Runtime.CompilerServices;
using PostSharp.Extensibility;
using PostSharp.Reflection;
using PostSharp.Serialization;

internal sealed class LoggedEntry
{
    public string Name; public string Label; public string Tag; public bool IsActive; public int Level; 

    public LoggedEntry() { }
}
