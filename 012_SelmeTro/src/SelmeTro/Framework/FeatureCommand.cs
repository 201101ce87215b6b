using System;
using System.Reflection;

/// <summary>
/// One command of a feature: its name, its caption, the command bar it goes on and the feature method it runs
/// (a <c>bool M()</c> command, or <c>void M(string)</c> handed <see cref="Argument"/> or the command's input).
/// </summary>
internal sealed class FeatureCommand
{
    public FeatureCommand(Type feature, string method, string caption, string bar, string argument = null)
    {
        Feature = feature;
        Method = method;
        Caption = caption;
        Bar = bar;
        Argument = argument;
        Name = "SelmeTro_" + feature.Name + "_" + method + (argument == null ? "" : "_" + new string(Array.FindAll(argument.ToCharArray(), ch => char.IsLetterOrDigit(ch) || ch == '_')));
    }

    public Type Feature { get; }

    public string Method { get; }

    public string Caption { get; }

    public string Bar { get; }

    public string Argument { get; }

    public string Name { get; }

    /// <summary>Runs the command's method on <paramref name="feature"/>; false when the method says it did not run.</summary>
    public bool Invoke(Quadruple feature, object input)
    {
        MethodInfo method = Feature.GetMethod(Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null)
        {
            throw new MissingMethodException(Feature.Name, Method);
        }
        object[] args = method.GetParameters().Length == 0 ? null : new object[] { Argument ?? input as string };
        try
        {
            object result = method.Invoke(feature, args);
            return !(result is bool done) || done;
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }
}
