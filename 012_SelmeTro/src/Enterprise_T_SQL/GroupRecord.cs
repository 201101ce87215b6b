/*
 * Plain data holder: public fields carry a name, a description, expand, default and locked flags,
 * a sort position and a SelmeTroServerGroup link, all left at their defaults by the constructor.
 */
using System;
using PostSharp.Aspects;

internal sealed class GroupRecord
{
    public string Name;
    public string Description;
    public bool IsExpanded;
    public SelmeTroServerGroup Group;
    public int SortOrder;
    public bool IsDefault;
    public bool IsLocked;

    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static GroupRecord()
    {
        // Runs once before first use so that MethodCacheHolder06.b is ready when the constructor
        // calls it.
        MethodCacheHolder06.Initialize();
    }

    public GroupRecord()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder06.b.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodCacheHolder06.b.OnException(args);
            // The handler picks the outcome: Continue or Return swallow the error, ThrowException
            // rethrows args.Exception, and anything else rethrows the original.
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
            MethodCacheHolder06.b.OnExit(args);
        }
    }
}
