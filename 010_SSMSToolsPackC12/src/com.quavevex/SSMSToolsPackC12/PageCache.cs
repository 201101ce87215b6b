/*
 * Holds a string-to-string dictionary, a long count and a string label behind getter and setter
 * methods, and each method runs a different SettingsAspects handler around its one field read or
 * write. Every accessor and the instance constructor follow the same sequence: build a
 * MethodExecutionArgs with a null instance and the call's arguments, call OnEntry, do the field
 * access, send any exception to OnException and act on its FlowBehavior, then call OnExit in a
 * finally block. The static constructor calls SettingsAspects.Reset once, before the type is first
 * used.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class C12PageCache
{
    /// <summary>
    /// Stored by reference: SetPages keeps the caller's dictionary and GetPages returns that same
    /// instance, so changes made through either side show up on the other.
    /// </summary>
    private Dictionary<string, string> pages;

    private long count;

    private string label;

    public Dictionary<string, string> GetPages()
    {
        Dictionary<string, string> result = null;
        // The instance slot is null and there are no arguments, so the handler gets no reference
        // to this object, only the exception, flow behavior and return value slots.
        MethodExecutionArgs _args = new MethodExecutionArgs(null, Arguments.Empty);
        SettingsAspects.SettingsLoadAspect.OnEntry(_args);
        try
        {
            result = pages;
        }
        catch (Exception exception)
        {
            _args.Exception = exception;
            SettingsAspects.SettingsLoadAspect.OnException(_args);
            // Continue leaves result at its null default, and Return swaps in whatever the handler
            // stored in ReturnValue. ThrowException throws the exception now held in the args,
            // which the handler may have replaced. Any other value rethrows the original exception
            // with its stack trace kept.
            switch (_args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    _args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    _args.Exception = null;
                    result = (Dictionary<string, string>)_args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw _args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            // Runs on every path, including after a rethrow, so OnExit sees the args in their
            // final state.
            SettingsAspects.SettingsLoadAspect.OnExit(_args);
        }
        return result;
    }

    public void SetPages(Dictionary<string, string> a)
    {
        // The incoming dictionary is packed as Arg0 so the Apply handler can read it before it is
        // stored.
        Arguments<Dictionary<string, string>> _arguments = new Arguments<Dictionary<string, string>>();
        _arguments.Arg0 = a;
        MethodExecutionArgs _args = new MethodExecutionArgs(null, _arguments);
        SettingsAspects.SettingsApplyAspect.OnEntry(_args);
        try
        {
            pages = a;
        }
        catch (Exception exception)
        {
            _args.Exception = exception;
            SettingsAspects.SettingsApplyAspect.OnException(_args);
            // Unlike the getters, Continue and Return are handled the same way here. The exception
            // is dropped and the field keeps its earlier value, because a void method has no
            // return value to supply.
            switch (_args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    _args.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw _args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SettingsAspects.SettingsApplyAspect.OnExit(_args);
        }
    }

    public long GetCount()
    {
        long result = 0;
        MethodExecutionArgs _args = new MethodExecutionArgs(null, Arguments.Empty);
        SettingsAspects.SettingsValidateAspect.OnEntry(_args);
        try
        {
            result = count;
        }
        catch (Exception exception)
        {
            _args.Exception = exception;
            SettingsAspects.SettingsValidateAspect.OnException(_args);
            switch (_args.FlowBehavior)
            {
                // Continue yields 0, the initial value of result.
                case FlowBehavior.Continue:
                    _args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    _args.Exception = null;
                    // The unboxing cast needs the handler to have stored a boxed long in
                    // ReturnValue; if it is null, this line throws NullReferenceException.
                    result = (long)_args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw _args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SettingsAspects.SettingsValidateAspect.OnExit(_args);
        }
        return result;
    }

    public void SetCount(long a)
    {
        Arguments<long> _arguments = new Arguments<long>();
        _arguments.Arg0 = a;
        MethodExecutionArgs _args = new MethodExecutionArgs(null, _arguments);
        // The pairing of aspects goes by member, not by read or write: this setter goes through
        // SettingsReadAspect, while GetCount uses SettingsValidateAspect.
        SettingsAspects.SettingsReadAspect.OnEntry(_args);
        try
        {
            count = a;
        }
        catch (Exception exception)
        {
            _args.Exception = exception;
            SettingsAspects.SettingsReadAspect.OnException(_args);
            switch (_args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    _args.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw _args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SettingsAspects.SettingsReadAspect.OnExit(_args);
        }
    }

    public string GetLabel()
    {
        string result = null;
        MethodExecutionArgs _args = new MethodExecutionArgs(null, Arguments.Empty);
        SettingsAspects.SettingsInitAspect.OnEntry(_args);
        try
        {
            result = label;
        }
        catch (Exception exception)
        {
            _args.Exception = exception;
            SettingsAspects.SettingsInitAspect.OnException(_args);
            switch (_args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    _args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    _args.Exception = null;
                    // A null ReturnValue casts without error here and yields a null label.
                    result = (string)_args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw _args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SettingsAspects.SettingsInitAspect.OnExit(_args);
        }
        return result;
    }

    public void SetLabel(string a)
    {
        Arguments<string> _arguments = new Arguments<string>();
        // Passing the new label as Arg0 lets the Store handler inspect it on entry and on
        // exception.
        _arguments.Arg0 = a;
        MethodExecutionArgs _args = new MethodExecutionArgs(null, _arguments);
        SettingsAspects.SettingsStoreAspect.OnEntry(_args);
        try
        {
            label = a;
        }
        catch (Exception exception)
        {
            _args.Exception = exception;
            SettingsAspects.SettingsStoreAspect.OnException(_args);
            switch (_args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    _args.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw _args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SettingsAspects.SettingsStoreAspect.OnExit(_args);
        }
    }

    public C12PageCache()
    {
        MethodExecutionArgs _args = new MethodExecutionArgs(null, Arguments.Empty);
        SettingsAspects.SettingsCreateAspect.OnEntry(_args);
        // The body is empty, so nothing here can throw; the Create aspect's OnEntry and OnExit
        // still run once for each new instance.
        try
        {
        }
        catch (Exception exception)
        {
            _args.Exception = exception;
            SettingsAspects.SettingsCreateAspect.OnException(_args);
            switch (_args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    _args.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw _args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SettingsAspects.SettingsCreateAspect.OnExit(_args);
        }
    }

    static C12PageCache()
    {
        // The runtime runs this once, before the first instance is made or any static member is
        // used. That puts the reset ahead of the Create aspect's OnEntry in the first constructor
        // call.
        SettingsAspects.Reset();
    }
}
