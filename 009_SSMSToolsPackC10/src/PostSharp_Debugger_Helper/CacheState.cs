/*
 * Holds a position, a label, a readiness flag and a list of distinct strings. Each constructor and
 * method, except the static constructor and HandleFlowBehavior, runs its body between calls to its
 * own aspect from DbAspectBindings: OnEntry before the body, OnException when the body throws, and
 * OnExit in a finally block. HandleFlowBehavior reads the FlowBehavior an aspect set after an
 * exception and decides whether that exception is swallowed, rethrown or replaced. AddItem reads
 * and sets readiness through GetIsReady and SetIsReady, so their aspects run nested inside
 * AddItem's.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class CacheState
{
    #region Instance Fields

    /// <summary>
    /// Filled only by AddItem, which skips any string already present, so the list holds no
    /// duplicates; the constructor creates it.
    /// </summary>
    List<string> _items;

    int _position;

    string _label;

    /// <summary>
    /// Once true it stays true, because AddItem calls SetIsReady only while the flag is still
    /// false.
    /// </summary>
    bool _isReady;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Runs DbAspectBindings.Initialize before the first instance exists, so the aspect fields read
    /// by every wrapped member are set up before the first OnEntry call.
    /// </summary>
    static CacheState()
    {
        DbAspectBindings.Initialize();
    }

    public CacheState(int position, string label)
    {
        // The args carry the constructor's two arguments in order, and null is passed where an
        // instance would go.
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null,
                                                                        new Arguments<int, string>()
                                                                        { Arg0 = position, Arg1 = label });
        DbAspectBindings.ConstructorAspect.OnEntry(postsharpThisArgs);
        try
        {
            // The list is created before the setters run, so if a setter throws and the exception
            // is swallowed, the object still has a usable list.
            this._items = new List<string>();
            this.SetPosition(position);
            this.SetLabel(label);
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.ConstructorAspect.OnException(postsharpThisArgs);
            // When the aspect chose Continue or Return, construction ends without an exception and
            // the object may have only some fields set.
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
        }
        finally
        {
            DbAspectBindings.ConstructorAspect.OnExit(postsharpThisArgs);
        }
    }
    #endregion

    #region Public Methods and Operators

    public int GetPosition()
    {
        // Starts at the default, so a swallowed exception under Continue makes the method return
        // 0.
        int result = default(int);
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null, Arguments.Empty);
        DbAspectBindings.Target1Aspect.OnEntry(postsharpThisArgs);
        try
        {
            result = this._position;
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.Target1Aspect.OnException(postsharpThisArgs);
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
            // Under Return, the aspect's ReturnValue replaces the result, cast back from object to
            // int.
            if (postsharpThisArgs.FlowBehavior == FlowBehavior.Return)
            {
                result = (int)postsharpThisArgs.ReturnValue;
            }
        }
        finally
        {
            DbAspectBindings.Target1Aspect.OnExit(postsharpThisArgs);
        }
        return result;
    }

    public string GetLabel()
    {
        // Starts as null, which is what a swallowed exception under Continue returns.
        string result = default(string);
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null, Arguments.Empty);
        DbAspectBindings.Target3Aspect.OnEntry(postsharpThisArgs);
        try
        {
            result = this._label;
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.Target3Aspect.OnException(postsharpThisArgs);
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
            if (postsharpThisArgs.FlowBehavior == FlowBehavior.Return)
            {
                result = (string)postsharpThisArgs.ReturnValue;
            }
        }
        finally
        {
            DbAspectBindings.Target3Aspect.OnExit(postsharpThisArgs);
        }
        return result;
    }

    public bool GetIsReady()
    {
        // Starts as false, so a swallowed exception under Continue reports the object as not
        // ready.
        bool result = default(bool);
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null, Arguments.Empty);
        DbAspectBindings.Target5Aspect.OnEntry(postsharpThisArgs);
        try
        {
            result = this._isReady;
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.Target5Aspect.OnException(postsharpThisArgs);
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
            if (postsharpThisArgs.FlowBehavior == FlowBehavior.Return)
            {
                result = (bool)postsharpThisArgs.ReturnValue;
            }
        }
        finally
        {
            DbAspectBindings.Target5Aspect.OnExit(postsharpThisArgs);
        }
        return result;
    }

    public string JoinItems()
    {
        string result = default(string);
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null, Arguments.Empty);
        DbAspectBindings.Target7Aspect.OnEntry(postsharpThisArgs);
        try
        {
            // Joins the items in insertion order with the separator returned by
            // StringLookup.fg(50021). For items "a" and "b" the result is "a", then the separator,
            // then "b"; an empty list gives an empty string.
            result = string.Join(StringLookup.fg(50021), this._items.ToArray());
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.Target7Aspect.OnException(postsharpThisArgs);
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
            if (postsharpThisArgs.FlowBehavior == FlowBehavior.Return)
            {
                result = (string)postsharpThisArgs.ReturnValue;
            }
        }
        finally
        {
            DbAspectBindings.Target7Aspect.OnExit(postsharpThisArgs);
        }
        return result;
    }

    public void AddItem(string item, bool isReady)
    {
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null,
                                                                        new Arguments<string, bool>()
                                                                        { Arg0 = item, Arg1 = isReady });
        DbAspectBindings.Target8Aspect.OnEntry(postsharpThisArgs);
        try
        {
            // A repeated item is ignored completely, and readiness is not changed. For example,
            // AddItem("x", true) sets the flag; AddItem("y", false) then leaves it true; a second
            // AddItem("x", false) does nothing.
            if (!this._items.Contains(item))
            {
                this._items.Add(item);
                // Reads readiness through the getter rather than the field, so Target5Aspect runs
                // here too and can change the value that is seen.
                if (!this.GetIsReady())
                {
                    this.SetIsReady(isReady);
                }
            }
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.Target8Aspect.OnException(postsharpThisArgs);
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
        }
        finally
        {
            DbAspectBindings.Target8Aspect.OnExit(postsharpThisArgs);
        }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Called only from the constructor; there is no other way to change the position.
    /// </summary>
    void SetPosition(int position)
    {
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null,
                                                                        new Arguments<int>()
                                                                        { Arg0 = position });
        DbAspectBindings.Target2Aspect.OnEntry(postsharpThisArgs);
        try
        {
            this._position = position;
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.Target2Aspect.OnException(postsharpThisArgs);
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
        }
        finally
        {
            DbAspectBindings.Target2Aspect.OnExit(postsharpThisArgs);
        }
    }

    void SetLabel(string label)
    {
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null,
                                                                        new Arguments<string>()
                                                                        { Arg0 = label });
        DbAspectBindings.Target4Aspect.OnEntry(postsharpThisArgs);
        try
        {
            this._label = label;
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.Target4Aspect.OnException(postsharpThisArgs);
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
        }
        finally
        {
            DbAspectBindings.Target4Aspect.OnExit(postsharpThisArgs);
        }
    }

    void SetIsReady(bool isReady)
    {
        MethodExecutionArgs postsharpThisArgs = new MethodExecutionArgs(null,
                                                                        new Arguments<bool>()
                                                                        { Arg0 = isReady });
        DbAspectBindings.Target6Aspect.OnEntry(postsharpThisArgs);
        try
        {
            this._isReady = isReady;
        }
        catch (Exception exception)
        {
            postsharpThisArgs.Exception = exception;
            DbAspectBindings.Target6Aspect.OnException(postsharpThisArgs);
            if (!HandleFlowBehavior(postsharpThisArgs))
            {
                throw;
            }
        }
        finally
        {
            DbAspectBindings.Target6Aspect.OnExit(postsharpThisArgs);
        }
    }

    /// <summary>
    /// Returns true when the caller should swallow the exception and false when the caller should
    /// rethrow it with throw, which keeps the original stack trace.
    /// </summary>
    static bool HandleFlowBehavior(MethodExecutionArgs postsharpThisArgs)
    {
        switch (postsharpThisArgs.FlowBehavior)
        {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                // Clearing the exception before returning means OnExit, which runs next in the
                // caller's finally block, sees no pending exception.
                postsharpThisArgs.Exception = null;
                return true;
            case FlowBehavior.ThrowException:
                // Throws whatever Exception the args hold, which may be the caught exception or
                // another one the aspect put there.
                throw postsharpThisArgs.Exception;
            default:
                // Any other FlowBehavior value makes the caller rethrow the caught exception.
                return false;
        }
    }
    #endregion
}
