/*
 * Pairs a StringBuilder with an SMO UIConnectionInfo in two public fields; the constructor creates
 * neither, so callers must assign Builder before appending to it. As with the other holders,
 * construction is wrapped by entry, exception and exit calls to the handler in
 * MethodCacheHolder09.
 */
using System;
using System.Text;
using PostSharp.Aspects;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed class SelmeTroConnectionStringBuilder
{
    public StringBuilder Builder;
    public UIConnectionInfo ConnectionInfo;

    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static SelmeTroConnectionStringBuilder()
    {
        MethodCacheHolder09.Initialize();
    }

    public SelmeTroConnectionStringBuilder()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder09.b.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodCacheHolder09.b.OnException(args);
            // ThrowException rethrows the handler's possibly replaced exception; the default
            // branch keeps the original stack.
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
            MethodCacheHolder09.b.OnExit(args);
        }
    }
}
