using System;
using System.Reflection;

/// <summary>The types of an assembly that load (under Mono a type holding WPF members does not, once tried).</summary>
internal static class LoadableTypes
{
    public static Type[] Of(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            return Array.FindAll(e.Types, type => type != null);
        }
    }
}
