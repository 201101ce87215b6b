/*
 * Data holder linking a parent GroupRecord, a label, an SMO UIConnectionInfo and the
 * RegisteredServer entries that belong to it. Unlike the other holders, its constructor does real
 * work inside the aspect wrapper: it creates the server list.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed class SelmeTroServerGroup
{
    public GroupRecord ParentGroup;
    public string Label;
    public UIConnectionInfo ConnectionInfo;
    public IList<RegisteredServer> Servers;

    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static SelmeTroServerGroup()
    {
        MethodCacheHolder07.Initialize();
    }

    public SelmeTroServerGroup()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder07.b.OnEntry(args);
        try
        {
            // Starting with an empty list lets callers add servers without a null check; the other
            // three fields start null.
            this.Servers = new List<RegisteredServer>();
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodCacheHolder07.b.OnException(args);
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
            MethodCacheHolder07.b.OnExit(args);
        }
    }
}
