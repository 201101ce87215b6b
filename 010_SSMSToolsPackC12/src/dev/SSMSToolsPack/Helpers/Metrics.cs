/*
 * Extends CountTable<double> with four double values: three are stored in private fields, and
 * Counts is computed as Item divided by the base Used count. It also formats these values into a
 * text report and into a string-keyed dictionary. Every accessor, the constructor and each
 * override run their body between OnEntry and OnExit calls on their own DoubleValueAspects trace
 * handler, passing a MethodExecutionArgs whose instance is null and whose arguments carry any
 * parameter. If the body throws, the handler's OnException picks the outcome through FlowBehavior.
 * Describe and ToDictionary read the properties, so each report nests the trace calls of every
 * property it reads.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The new modifiers on Item, Tag, Counts and Reserved hide inherited members with the same names.
/// Code holding a CountTable&lt;double&gt; or ResourceBudget reference reaches the base members,
/// not these, which is why ToDictionary can read both sets side by side.
/// </summary>
public class Metrics : global::CountTable<double>
{
    /// <summary>
    /// Backing fields for Item, Tag and Reserved; each starts at 0 and changes only through its own
    /// property setter.
    /// </summary>
    double _item;
    double _tag;
    double _reserved;
    /// <summary>
    /// Reads and writes _item, tracing the getter through DGetterTrace and the setter through
    /// DSetterTrace.
    /// </summary>
    public new double Item
    {
        get
        {
            // Starts at 0, so if OnException answers Continue before the field was read, the
            // getter returns 0.
            double __value = default(double);
            // The getter takes no parameters, so handlers receive the shared empty argument list
            // and a null instance.
            global::PostSharp.Aspects.MethodExecutionArgs __e = null;
            global::PostSharp.Aspects.Arguments _argumentsCollection = global::PostSharp.Aspects.Arguments.Empty;
            __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
            _argumentsCollection);
            // OnEntry runs before the field read, so a handler sees every call, including ones
            // that later fail.
            global::DoubleValueAspects.DGetterTrace.OnEntry(
            __e);
            try
            {
                {
                    __value = this._item;
                }
            }
            catch (global::System.Exception _exception)
            {
                // Storing the exception lets OnException inspect it and, for ThrowException,
                // replace it.
                __e.Exception = _exception;
                global::DoubleValueAspects.DGetterTrace.OnException(
                __e);
                // The handler's FlowBehavior choice decides whether the caller sees an exception,
                // the value so far, or a substituted value.
                switch (__e.FlowBehavior)
                {
                    case global::PostSharp.Aspects.FlowBehavior.Default:
                    case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                    // Any unlisted FlowBehavior value is treated like RethrowException; a bare
                    // throw keeps the original stack trace.
                    default:
                        {
                            throw;
                        }
                    // Continue swallows the failure and the getter returns whatever __value
                    // already holds.
                    case global::PostSharp.Aspects.FlowBehavior.Continue:
                        {
                            __e.Exception = null;
                            break;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                        {
                            // Throws the exception now held in the args, which may be one the
                            // handler substituted; its stack trace starts here.
                            throw __e.Exception;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Return:
                        {
                            __e.Exception = null;
                            // The handler must leave a boxed double in ReturnValue; null or
                            // another boxed type makes this unboxing throw inside the catch.
                            __value = (global::System.Double)__e.ReturnValue;
                            break;
                        }
                }
            }
            finally
            {
                // OnExit runs on every path, including rethrows, and always after OnException when
                // one occurred.
                global::DoubleValueAspects.DGetterTrace.OnExit(
                __e);
            }
            return __value;
        }
        // The incoming value is copied into Arg0 before OnEntry, so handlers can see the value
        // about to be stored.
        set
        {
            global::PostSharp.Aspects.MethodExecutionArgs __e = null;
            global::PostSharp.Aspects.Internals.Arguments<global::System.Double 
            > _argumentsCollection = new global::PostSharp.Aspects.Internals.Arguments<
            global::System.Double >();
            _argumentsCollection.@Arg0 = value;
            __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
            _argumentsCollection);
            global::DoubleValueAspects.DSetterTrace.OnEntry(
            __e);
            try
            {
                {
                    // The field changes only if this assignment is reached; a swallowed failure
                    // leaves the previous value in place.
                    this._item = value;
                }
            }
            catch (global::System.Exception _exception)
            {
                __e.Exception = _exception;
                global::DoubleValueAspects.DSetterTrace.OnException(
                __e);
                switch (__e.FlowBehavior)
                {
                    case global::PostSharp.Aspects.FlowBehavior.Default:
                    case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                    default:
                        {
                            throw;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Continue:
                        {
                            __e.Exception = null;
                            // In a setter, Continue and Return both just leave, since there is no
                            // result to substitute.
                            return;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                        {
                            throw __e.Exception;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Return:
                        {
                            __e.Exception = null;
                            return;
                        }
                }
            }
            finally
            {
                global::DoubleValueAspects.DSetterTrace.OnExit(
                __e);
            }
        }
    }
    /// <summary>
    /// Same pattern as Item, for _tag, with EGetterTrace and ESetterTrace as its own handler pair.
    /// </summary>
    public new double Tag
    {
        get
        {
            double __value = default(double);
            global::PostSharp.Aspects.MethodExecutionArgs __e = null;
            global::PostSharp.Aspects.Arguments _argumentsCollection = global::PostSharp.Aspects.Arguments.Empty;
            __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
            _argumentsCollection);
            global::DoubleValueAspects.EGetterTrace.OnEntry(
            __e);
            try
            {
                {
                    __value = this._tag;
                }
            }
            catch (global::System.Exception _exception)
            {
                __e.Exception = _exception;
                global::DoubleValueAspects.EGetterTrace.OnException(
                __e);
                switch (__e.FlowBehavior)
                {
                    case global::PostSharp.Aspects.FlowBehavior.Default:
                    case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                    default:
                        {
                            throw;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Continue:
                        {
                            __e.Exception = null;
                            break;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                        {
                            throw __e.Exception;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Return:
                        {
                            __e.Exception = null;
                            // As with Item, the handler must supply a boxed double here when it
                            // chooses Return.
                            __value = (global::System.Double)__e.ReturnValue;
                            break;
                        }
                }
            }
            finally
            {
                global::DoubleValueAspects.EGetterTrace.OnExit(
                __e);
            }
            return __value;
        }
        set
        {
            global::PostSharp.Aspects.MethodExecutionArgs __e = null;
            global::PostSharp.Aspects.Internals.Arguments<global::System.Double 
            > _argumentsCollection = new global::PostSharp.Aspects.Internals.Arguments<
            global::System.Double >();
            _argumentsCollection.@Arg0 = value;
            __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
            _argumentsCollection);
            global::DoubleValueAspects.ESetterTrace.OnEntry(
            __e);
            try
            {
                {
                    // Storing Tag changes what Describe prints under "Intercept:" and what
                    // ToDictionary puts under "yint".
                    this._tag = value;
                }
            }
            catch (global::System.Exception _exception)
            {
                __e.Exception = _exception;
                global::DoubleValueAspects.ESetterTrace.OnException(
                __e);
                switch (__e.FlowBehavior)
                {
                    case global::PostSharp.Aspects.FlowBehavior.Default:
                    case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                    default:
                        {
                            throw;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Continue:
                        {
                            __e.Exception = null;
                            return;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                        {
                            throw __e.Exception;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Return:
                        {
                            __e.Exception = null;
                            return;
                        }
                }
            }
            finally
            {
                global::DoubleValueAspects.ESetterTrace.OnExit(
                __e);
            }
        }
    }
    /// <summary>
    /// Read-only and recomputed on every read from Item and the base Used count; it has no backing
    /// field.
    /// </summary>
    public new double Counts
    {
        get
        {
            double __value = default(double);
            global::PostSharp.Aspects.MethodExecutionArgs __e = null;
            global::PostSharp.Aspects.Arguments _argumentsCollection = global::PostSharp.Aspects.Arguments.Empty;
            __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
            _argumentsCollection);
            global::DoubleValueAspects.FGetterTrace.OnEntry(
            __e);
            try
            {
                {
                    // Guards the division. When Used is 0, a fixed fallback is returned instead of
                    // dividing.
                    if (base.Used != 0)
                    {
                        {
                            // Reading this.Item goes through its getter, so DGetterTrace's OnEntry
                            // and OnExit run nested inside FGetterTrace's. For example, Item 7.5
                            // with Used 3 gives 2.5.
                            __value = (this.Item) / (base.Used);
                        }
                    }
                    else
                    {
                        {
                            // The fallback comes from ConstantLookup entry 2, whose value is not
                            // visible in this class.
                            __value = global::ConstantLookup.GetDouble(2);
                        }
                    }
                }
            }
            catch (global::System.Exception _exception)
            {
                __e.Exception = _exception;
                global::DoubleValueAspects.FGetterTrace.OnException(
                __e);
                switch (__e.FlowBehavior)
                {
                    case global::PostSharp.Aspects.FlowBehavior.Default:
                    case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                    default:
                        {
                            throw;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Continue:
                        {
                            __e.Exception = null;
                            break;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                        {
                            throw __e.Exception;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Return:
                        {
                            __e.Exception = null;
                            // A Return choice from FGetterTrace replaces the computed ratio,
                            // including the zero-Used fallback.
                            __value = (global::System.Double)__e.ReturnValue;
                            break;
                        }
                }
            }
            finally
            {
                global::DoubleValueAspects.FGetterTrace.OnExit(
                __e);
            }
            return __value;
        }
    }
    /// <summary>
    /// Same stored-value pattern as Item, for _reserved, traced by GGetterTrace and GSetterTrace.
    /// </summary>
    public new double Reserved
    {
        get
        {
            double __value = default(double);
            global::PostSharp.Aspects.MethodExecutionArgs __e = null;
            global::PostSharp.Aspects.Arguments _argumentsCollection = global::PostSharp.Aspects.Arguments.Empty;
            __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
            _argumentsCollection);
            global::DoubleValueAspects.GGetterTrace.OnEntry(
            __e);
            try
            {
                {
                    __value = this._reserved;
                }
            }
            catch (global::System.Exception _exception)
            {
                __e.Exception = _exception;
                global::DoubleValueAspects.GGetterTrace.OnException(
                __e);
                switch (__e.FlowBehavior)
                {
                    case global::PostSharp.Aspects.FlowBehavior.Default:
                    case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                    default:
                        {
                            throw;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Continue:
                        {
                            __e.Exception = null;
                            break;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                        {
                            throw __e.Exception;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Return:
                        {
                            __e.Exception = null;
                            __value = (global::System.Double)__e.ReturnValue;
                            break;
                        }
                }
            }
            finally
            {
                global::DoubleValueAspects.GGetterTrace.OnExit(
                __e);
            }
            return __value;
        }
        set
        {
            global::PostSharp.Aspects.MethodExecutionArgs __e = null;
            global::PostSharp.Aspects.Internals.Arguments<global::System.Double 
            > _argumentsCollection = new global::PostSharp.Aspects.Internals.Arguments<
            global::System.Double >();
            _argumentsCollection.@Arg0 = value;
            __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
            _argumentsCollection);
            global::DoubleValueAspects.GSetterTrace.OnEntry(
            __e);
            try
            {
                {
                    // Reserved is printed under "Determination:" by Describe and put under "slope"
                    // by ToDictionary.
                    this._reserved = value;
                }
            }
            catch (global::System.Exception _exception)
            {
                __e.Exception = _exception;
                global::DoubleValueAspects.GSetterTrace.OnException(
                __e);
                switch (__e.FlowBehavior)
                {
                    case global::PostSharp.Aspects.FlowBehavior.Default:
                    case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                    default:
                        {
                            throw;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Continue:
                        {
                            __e.Exception = null;
                            return;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                        {
                            throw __e.Exception;
                        }
                    case global::PostSharp.Aspects.FlowBehavior.Return:
                        {
                            __e.Exception = null;
                            return;
                        }
                }
            }
            finally
            {
                global::DoubleValueAspects.GSetterTrace.OnExit(
                __e);
            }
        }
    }
    /// <summary>
    /// The implicit base constructor has already run before OnEntry. The try body is empty, so each
    /// construction is traced as an OnEntry followed by an OnExit.
    /// </summary>
    public Metrics()
    {
        global::PostSharp.Aspects.MethodExecutionArgs __e = null;
        global::PostSharp.Aspects.Arguments _argumentsCollection = global::PostSharp.Aspects.Arguments.Empty;
        __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
        _argumentsCollection);
        global::DoubleValueAspects.ConstructorTrace.OnEntry(
        __e);
        try
        {
        }
        catch (global::System.Exception _exception)
        {
            __e.Exception = _exception;
            global::DoubleValueAspects.ConstructorTrace.OnException(
            __e);
            switch (__e.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Default:
                case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                default:
                    {
                        throw;
                    }
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                    {
                        __e.Exception = null;
                        // Returning from a constructor under Continue or Return still yields the
                        // constructed instance.
                        return;
                    }
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    {
                        throw __e.Exception;
                    }
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    {
                        __e.Exception = null;
                        return;
                    }
            }
        }
        finally
        {
            global::DoubleValueAspects.ConstructorTrace.OnExit(
            __e);
        }
    }
    /// <summary>
    /// Appends the four values to the base description, formatted through KeyToString, followed by
    /// the DebugDisplay text.
    /// </summary>
    public override string Describe()
    {
        string __value = default(string);
        global::PostSharp.Aspects.MethodExecutionArgs __e = null;
        global::PostSharp.Aspects.Arguments _argumentsCollection = global::PostSharp.Aspects.Arguments.Empty;
        __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
        _argumentsCollection);
        global::DoubleValueAspects.MethodDTrace.OnEntry(
        __e);
        try
        {
            {
                // The reads happen left to right: base.Describe, Item, Tag, Counts (which reads
                // Item again), Reserved, then DebugDisplay. Each read and each KeyToString call
                // fires its own trace pair inside MethodDTrace's. " Slope: " follows the base text
                // on the same line, and every later label starts after an Environment.NewLine.
                __value = base.Describe() + " Slope: " + this.KeyToString(this.
                Item) + global::System.Environment.NewLine + "Intercept: " + this.KeyToString(
                this.Tag) + global::System.Environment.NewLine + 
                "Line: " + this.KeyToString(this.Counts) + global::System.Environment.NewLine
                 + "Determination: " + this.KeyToString(this.Reserved
                ) + global::System.Environment.NewLine + this.DebugDisplay()
                ;
            }
        }
        catch (global::System.Exception _exception)
        {
            __e.Exception = _exception;
            global::DoubleValueAspects.MethodDTrace.OnException(
            __e);
            switch (__e.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Default:
                case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                default:
                    {
                        throw;
                    }
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                    {
                        __e.Exception = null;
                        break;
                    }
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    {
                        throw __e.Exception;
                    }
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    {
                        __e.Exception = null;
                        // A Return choice from MethodDTrace must supply a string; null is accepted
                        // and becomes the result.
                        __value = (global::System.String)__e.ReturnValue;
                        break;
                    }
            }
        }
        finally
        {
            global::DoubleValueAspects.MethodDTrace.OnExit(
            __e);
        }
        return __value;
    }
    /// <summary>
    /// Builds a fresh dictionary on each call that mixes raw inherited values with strings
    /// formatted by this class's KeyToString.
    /// </summary>
    public override global::System.Collections.Generic.Dictionary<string, object> ToDictionary()
    {
        global::System.Collections.Generic.Dictionary<string, object> __value = default(
        global::System.Collections.Generic.Dictionary<string, object>);
        global::PostSharp.Aspects.MethodExecutionArgs __e = null;
        global::PostSharp.Aspects.Arguments _argumentsCollection = global::PostSharp.Aspects.Arguments.Empty;
        __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
        _argumentsCollection);
        global::DoubleValueAspects.MethodJTrace.OnEntry(
        __e);
        try
        {
            {
                // n, sum_x and sum_y hold the base Capacity, Used and Available values
                // unformatted. regdisplay and determination format the hidden base Tag and Item.
                // The ResourceBudget cast makes sum_xy read that type's Reserved rather than this
                // class's hiding property, and Math.Sign adds -1, 0 or +1, so Reserved 10 with
                // Available 4 gives 11. The keys are distinct; repeating one would make the
                // initializer throw ArgumentException.
                __value = new global::System.Collections.Generic.Dictionary<global::System.String,
                global::System.Object >{{"n", base.Capacity}, {"sum_x", base.Used}, {"sum_y", base.Available} , {"sum_xy", ((global::ResourceBudget)this).Reserved + global::System.Math.Sign(base.Available)}, {"sum_xx", this.KeyToString(this.Item)}, {"regdisplay", this.KeyToString(base.Tag)}, {
                "determination", this.KeyToString(base.
                Item)}, {"intercept", this.KeyToString(this.
                Counts)}, {"yint", this.KeyToString(this.Tag)}, {
                "slope", this.KeyToString(this.Reserved)}};
            }
        }
        catch (global::System.Exception _exception)
        {
            __e.Exception = _exception;
            global::DoubleValueAspects.MethodJTrace.OnException(
            __e);
            switch (__e.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Default:
                case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                default:
                    {
                        throw;
                    }
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                    {
                        __e.Exception = null;
                        break;
                    }
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    {
                        throw __e.Exception;
                    }
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    {
                        __e.Exception = null;
                        // A Return choice must supply this exact dictionary type, or null; any
                        // other boxed type makes the cast throw.
                        __value = (global::System.Collections.Generic.Dictionary<
                        global::System.String, global::System.Object >)__e.ReturnValue;
                        break;
                    }
            }
        }
        finally
        {
            global::DoubleValueAspects.MethodJTrace.OnExit(
            __e);
        }
        return __value;
    }
    /// <summary>
    /// Formats one double for both reports. Because it overrides the base method, any virtual call
    /// to KeyToString on a Metrics instance reaches this method.
    /// </summary>
    public override string KeyToString(double v)
    {
        string __value = default(string);
        global::PostSharp.Aspects.MethodExecutionArgs __e = null;
        global::PostSharp.Aspects.Internals.Arguments<global::System.Double 
        > _argumentsCollection = new global::PostSharp.Aspects.Internals.Arguments<
        global::System.Double >();
        // The value to format is exposed to MethodGTrace as Arg0 before formatting starts.
        _argumentsCollection.@Arg0 = v;
        __e = new global::PostSharp.Aspects.MethodExecutionArgs(null,
        _argumentsCollection);
        global::DoubleValueAspects.MethodGTrace.OnEntry(
        __e);
        try
        {
            {
                // All number formatting is delegated to GridOperationsPanel.FormatNumber, so
                // changing the display format there changes both Describe and ToDictionary.
                __value = global::GridOperationsPanel.FormatNumber(v);
            }
        }
        catch (global::System.Exception _exception)
        {
            __e.Exception = _exception;
            global::DoubleValueAspects.MethodGTrace.OnException(
            __e);
            switch (__e.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Default:
                case global::PostSharp.Aspects.FlowBehavior.RethrowException:
                default:
                    {
                        throw;
                    }
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                    {
                        __e.Exception = null;
                        break;
                    }
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    {
                        throw __e.Exception;
                    }
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    {
                        __e.Exception = null;
                        // A Return choice lets MethodGTrace substitute the formatted text for this
                        // one value.
                        __value = (global::System.String)__e.ReturnValue;
                        break;
                    }
            }
        }
        finally
        {
            global::DoubleValueAspects.MethodGTrace.OnExit(
            __e);
        }
        return __value;
    }
    /// <summary>
    /// The static constructor runs once, before the first instance is created or any static member
    /// is used, and calls DoubleValueAspects.Placeholder at that point.
    /// </summary>
    [global::PostSharp.Aspects.Internals.DebuggerAspectGeneratedCode()]
    static Metrics()
    {
        global::DoubleValueAspects.Placeholder();
    }
}
