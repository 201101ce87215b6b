/*
 * Collects DTE command event subscriptions, each pairing a CommandEvents source with optional
 * before- and after-execute handlers. Every Subscribe call creates a new sink and adds it to a
 * list, so repeated calls for the same source add separate entries. Holding the sinks in the list
 * keeps them reachable for as long as the hub lives.
 */
using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using System.Runtime.InteropServices;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class CommandEventsHub
{
    List<CommandEventSink> CommandList;

    public CommandEventsHub()
    {
        CommandList = new List<CommandEventSink>();
    }
    public void Subscribe(EnvDTE.CommandEvents Event, CommandBeforeExecuteHandler before, CommandAfterExecuteHandler after)
    {
        CommandEventSink c = new CommandEventSink(Event, before, after);
        CommandList.Add(c);
    }

    /// <summary>
    /// Keeps the command events of one subscription together with the handlers
    /// that receive them
    /// </summary>
    private partial class CommandEventSink
    {
        EnvDTE.CommandEvents commandEvents;

        CommandBeforeExecuteHandler beforeExecute;

        CommandAfterExecuteHandler afterExecute;

        /// <summary>
        /// Passes the event on only when a before handler is set. CustomIn and CustomOut are
        /// by-value parameters here, so a handler's changes to them stay within this call; only
        /// CancelDefault flows back to the caller.
        /// </summary>
        private void OnBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
        {
            if (beforeExecute != null)
            {
                beforeExecute(Guid, ID, ref CustomIn, ref CustomOut, ref CancelDefault);
            }
        }

        /// <summary>
        /// Skips silently when no after handler is set. As with the before event, handler changes
        /// to CustomIn and CustomOut affect only local copies.
        /// </summary>
        private void OnAfterExecute(string Guid, int ID, object CustomIn, object CustomOut)
        {
            if (afterExecute != null)
            {
                afterExecute(Guid, ID, ref CustomIn, ref CustomOut);
            }
        }
    }

    public delegate void CommandBeforeExecuteHandler(string Guid, int ID, ref object CustomIn, ref object CustomOut, ref bool CancelDefault);
    public delegate void CommandAfterExecuteHandler(string Guid, int ID, ref object CustomIn, ref object CustomOut);
}
