using System.Diagnostics;
using PostSharp.Aspects;

/// <summary>
/// The logging aspect the weaver put around the methods of this part ([Log]); the holder classes keep one instance per
/// woven method. It traces the exception a method throws and lets the method rethrow it (FlowBehavior.Default).
/// </summary>
internal sealed class MethodTraceAspect
{
    private readonly string name;

    public MethodTraceAspect(string name)
    {
        this.name = name;
    }

    public void OnEntry(MethodExecutionArgs args)
    {
    }

    public void OnException(MethodExecutionArgs args)
    {
        Trace.WriteLine(name + ": " + args.Exception);
    }

    public void OnExit(MethodExecutionArgs args)
    {
    }
}
