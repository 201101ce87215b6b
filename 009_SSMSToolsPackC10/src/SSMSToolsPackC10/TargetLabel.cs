/*
 * Holds a server and database pair for one target and builds header text around a filter supplied
 * by the caller. Every member except ToString runs its body between the OnEntry and OnExit hooks
 * of its own aspect object on HelperBindings. On an exception, that aspect's FlowBehavior decides
 * what happens next. The pair can be set only through the constructor, and BuildHeader and
 * ToString read only the database.
 */
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;

internal sealed class TargetLabel
{
    private string server;
    private string database;

    /// <summary>
    /// Runs once, before any constructor or member of the type, so HelperBindings is primed ahead
    /// of the first aspect hook call.
    /// </summary>
    static TargetLabel()
    {
        HelperBindings.PrimeHelperBindings();
    }

    public string GetServer()
    {
        // The arguments carry a null instance and no method arguments, so the hooks see neither
        // this object nor the field.
        MethodExecutionArgs __aspect_on = new MethodExecutionArgs(null, Arguments.Empty);
        HelperBindings.HelperInitAspect.OnEntry(__aspect_on);
        try
        {
            return this.server;
        }
        catch (Exception __e_)
        {
            __aspect_on.Exception = __e_;
            HelperBindings.HelperInitAspect.OnException(__aspect_on);
            // After OnException, FlowBehavior picks the outcome: Continue returns null, and Return
            // returns the aspect's ReturnValue cast to string. ThrowException throws whatever
            // Exception the aspect left in place, and any other value rethrows the original with
            // its stack trace. Exception is cleared before either return, so OnExit sees no
            // pending error.
            switch (__aspect_on.FlowBehavior)
            {
            case FlowBehavior.Continue:
                __aspect_on.Exception = null;
                return default(string);
            case FlowBehavior.Return:
                __aspect_on.Exception = null;
                return (string) __aspect_on.ReturnValue;
            case FlowBehavior.ThrowException:
                throw __aspect_on.Exception;
            default:
                throw;
            }
        }
        finally
        {
            // Runs on every path: a normal return, a swallowed exception or a throw.
            HelperBindings.HelperInitAspect.OnExit(__aspect_on);
        }
    }

    private void SetServer(string value)
    {
        // Unlike the getters, the new value is passed to the aspect as Arg0, so its hooks can see
        // what is being stored.
        MethodExecutionArgs __aspect_do = new MethodExecutionArgs(null, new Arguments<string> { Arg0 = value });
        HelperBindings.ParseTextAspect.OnEntry(__aspect_do);
        try
        {
            this.server = value;
        }
        catch (Exception __e_)
        {
            __aspect_do.Exception = __e_;
            HelperBindings.ParseTextAspect.OnException(__aspect_do);
            switch (__aspect_do.FlowBehavior)
            {
            // For a void method, Continue and Return both just leave, and the field keeps its old
            // value if the assignment failed.
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                __aspect_do.Exception = null;
                return;
            case FlowBehavior.ThrowException:
                throw __aspect_do.Exception;
            default:
                throw;
            }
        }
        finally
        {
            HelperBindings.ParseTextAspect.OnExit(__aspect_do);
        }
    }

    public string GetDatabase()
    {
        MethodExecutionArgs __aspect_do = new MethodExecutionArgs(null, Arguments.Empty);
        HelperBindings.BuildAspect.OnEntry(__aspect_do);
        try
        {
            return this.database;
        }
        catch (Exception __e_)
        {
            __aspect_do.Exception = __e_;
            HelperBindings.BuildAspect.OnException(__aspect_do);
            switch (__aspect_do.FlowBehavior)
            {
            case FlowBehavior.Continue:
                __aspect_do.Exception = null;
                return default(string);
            case FlowBehavior.Return:
                __aspect_do.Exception = null;
                return (string) __aspect_do.ReturnValue;
            case FlowBehavior.ThrowException:
                throw __aspect_do.Exception;
            default:
                throw;
            }
        }
        finally
        {
            HelperBindings.BuildAspect.OnExit(__aspect_do);
        }
    }

    private void SetDatabase(string value)
    {
        MethodExecutionArgs __aspect_if = new MethodExecutionArgs(null, new Arguments<string> { Arg0 = value });
        HelperBindings.FormatTextAspect.OnEntry(__aspect_if);
        try
        {
            this.database = value;
        }
        catch (Exception __e_)
        {
            __aspect_if.Exception = __e_;
            HelperBindings.FormatTextAspect.OnException(__aspect_if);
            switch (__aspect_if.FlowBehavior)
            {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                __aspect_if.Exception = null;
                return;
            case FlowBehavior.ThrowException:
                throw __aspect_if.Exception;
            default:
                throw;
            }
        }
        finally
        {
            HelperBindings.FormatTextAspect.OnExit(__aspect_if);
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TargetLabel" /> class.
    /// </summary>
    /// <param name="server">Server of the target</param>
    /// <param name="database">Database of the target</param>
    public TargetLabel(string server, string database)
    {
        MethodExecutionArgs __aspect_j = new MethodExecutionArgs(null, new Arguments<string, string> { Arg0 = server, Arg1 = database });
        HelperBindings.PairCtorAspect.OnEntry(__aspect_j);
        try
        {
            // Server is set before database. If an exception escapes SetServer and PairCtorAspect
            // chooses Continue or Return, the object is returned with database still null.
            this.SetServer(server);
            this.SetDatabase(database);
        }
        catch (Exception __e_)
        {
            __aspect_j.Exception = __e_;
            HelperBindings.PairCtorAspect.OnException(__aspect_j);
            switch (__aspect_j.FlowBehavior)
            {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                __aspect_j.Exception = null;
                return;
            case FlowBehavior.ThrowException:
                throw __aspect_j.Exception;
            default:
                throw;
            }
        }
        finally
        {
            HelperBindings.PairCtorAspect.OnExit(__aspect_j);
        }
    }

    /// <summary>
    /// Builds the header text for the target around the given text
    /// </summary>
    /// <param name="selectFilter">Text placed in the header</param>
    /// <param name="showSystemDatabases">If true an additional block is added</param>
    /// <returns>The header text</returns>
    public string BuildHeader(string selectFilter, bool showSystemDatabases)
    {
        MethodExecutionArgs __aspect_l = new MethodExecutionArgs(null, new Arguments<string, bool> { Arg0 = selectFilter, Arg1 = showSystemDatabases });
        HelperBindings.ConvertTextAspect.OnEntry(__aspect_l);
        try
        {
            // With database Sales, filter X and showSystemDatabases false, the lines are
            // [SqlManagementHelpers().QueryDatabases]Sales, [XmlHelper.Close], X,
            // [XmlHelper.Close] and [HandleExceptions exception], followed by an empty line. With
            // true, a (pre step) line and a line holding Sales between two [QueryDatabases
            // showSystemDatabases] markers come before X. The server is never used, and a null
            // filter or database is concatenated as empty text.
            return "[SqlManagementHelpers().QueryDatabases]" + this.GetDatabase() +
                   System.Environment.NewLine + "[XmlHelper.Close]" +
                   System.Environment.NewLine +
                   (showSystemDatabases
                        ? "(pre step) " + System.Environment.NewLine + "[QueryDatabases showSystemDatabases]" + this.GetDatabase() +
                          "[QueryDatabases showSystemDatabases]" + System.Environment.NewLine
                        : "") +
                   selectFilter +
                   System.Environment.NewLine + "[XmlHelper.Close]" +
                   System.Environment.NewLine + "[HandleExceptions exception]" +
                   System.Environment.NewLine +
                   System.Environment.NewLine;
        }
        catch (Exception __e_)
        {
            __aspect_l.Exception = __e_;
            HelperBindings.ConvertTextAspect.OnException(__aspect_l);
            switch (__aspect_l.FlowBehavior)
            {
            case FlowBehavior.Continue:
                __aspect_l.Exception = null;
                return default(string);
            case FlowBehavior.Return:
                __aspect_l.Exception = null;
                return (string) __aspect_l.ReturnValue;
            case FlowBehavior.ThrowException:
                throw __aspect_l.Exception;
            default:
                throw;
            }
        }
        finally
        {
            HelperBindings.ConvertTextAspect.OnExit(__aspect_l);
        }
    }

    /// <summary>
    /// Returns a string representation of the current object
    /// </summary>
    public override string ToString()
    {
        // Goes through GetDatabase rather than the field, so the BuildAspect hooks run here too; a
        // null database gives null.
        return this.GetDatabase();
    }
}
