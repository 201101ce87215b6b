// Stands in for the NotLogged attribute of PostSharp.Patterns.Diagnostics: keeps a type out of logging.
using System;

namespace PostSharp.Patterns.Diagnostics
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotLoggedAttribute : Attribute
    {
    }
}
