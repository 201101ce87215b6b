/*
 * Plain data holder: public fields link to a SelmeTroServerGroup and carry two names, a details
 * text and a DataSet; the constructor assigns none of them, so all start null.
 */
using System;
using System.Data;
using PostSharp.Aspects;

internal sealed class RegisteredServer
{
    public SelmeTroServerGroup Group;
    public string Name;
    public string ServerName;
    public string Details;
    public DataSet Data;

    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static RegisteredServer()
    {
        // Prepares MethodCacheHolder08 once, before the constructor's OnEntry, OnException and
        // OnExit calls use its b handler.
        MethodCacheHolder08.Initialize();
    }

    public RegisteredServer()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder08.b.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodCacheHolder08.b.OnException(args);
            // Only FlowBehavior Continue or Return let the constructor finish after an error.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder08.b.OnExit(args);
        }
    }
}
