/*
 * Keeps a list of command subscriptions, each built from a DTE CommandEvents source plus an
 * optional before-execute handler and an optional after-execute handler. The list holds a
 * reference to every subscription added, so each stays reachable for as long as the registry does.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using EnvDTE;

[ComVisible(false)]
public partial class CommandEventRegistry
{
    private List<CommandSubscription> _commandHooks;

    public CommandEventRegistry()
    {
        _commandHooks = new List<CommandSubscription>();
    }

    /// <summary>
    /// cancelDefault is passed by reference, so a before handler can set it and the caller sees the
    /// change.
    /// </summary>
    public delegate void CommandBeforeExecuteHandler(string guid, int commandNumber, ref object customIn, ref object customOut, ref bool cancelDefault);
    public delegate void CommandQueryHandler(string guid, int commandNumber, ref object customIn, ref object customOut);

    public void AddCommandSubscription(CommandEvents eventProvider, CommandBeforeExecuteHandler before, CommandQueryHandler after)
    {
        var hook = new CommandSubscription(eventProvider, before, after);
        _commandHooks.Add(hook);
    }

    private partial class CommandSubscription // represents a pair of event handlers, hookable to per-parent event class types
    {
        private EnvDTE.CommandEvents _sourceEvents;
        private CommandBeforeExecuteHandler _beforeHandler;
        private CommandQueryHandler _afterHandler;

        /// <summary>
        /// customIn and customOut arrive here by value, so any changes the handler makes to them
        /// stay inside this method. Only cancelDefault flows back to the caller. When no handler is
        /// set, nothing happens.
        /// </summary>
        private void CallBeforeHandler(string guid, int commandNumber, object customIn, object customOut, ref bool cancelDefault)
        {
            if (_beforeHandler != null)
                _beforeHandler(guid, commandNumber, ref customIn, ref customOut, ref cancelDefault);
        }

        /// <summary>
        /// When no after handler is set the call does nothing, and changes to customIn or customOut
        /// are not passed back.
        /// </summary>
        private void CallAfterHandler(string guid, int commandNumber, object customIn, object customOut)
        {
            if (_afterHandler != null)
                _afterHandler(guid, commandNumber, ref customIn, ref customOut);
        }
    }
}
