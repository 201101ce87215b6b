/*
 * Subscribe wraps a CommandEvents source and two optional handlers, one run before and one after a
 * command, in a nested binding object and keeps every binding in a list. Each binding forwards a
 * command's text, integer and two object arguments to whichever handler is set.
 */
using EnvDTE;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[ComVisible(false)]
public partial class CommandEventSubscriber
{
    public delegate void BeforeCommandHandler(string txt, int val, ref object x, ref object y, ref bool isCancel);

    public delegate void AfterCommandHandler(string txt, int val, ref object x, ref object y);

    /// <summary>
    /// Holds each binding, so it stays reachable for as long as this subscriber is reachable.
    /// </summary>
    private List<CommandEventBinding> bindings;

    public CommandEventSubscriber()
    {
        bindings = new List<CommandEventBinding>();
    }

    public void Subscribe(CommandEvents commandEvents, BeforeCommandHandler beforeHandler, AfterCommandHandler afterHandler)
    {
        CommandEventBinding item = new CommandEventBinding(commandEvents, beforeHandler, afterHandler);
        bindings.Add(item);
    }

    private partial class CommandEventBinding
    {
        private CommandEvents commandEvents;

        private BeforeCommandHandler beforeHandler;

        private AfterCommandHandler afterHandler;

        /// <summary>
        /// The handler gets x and y by ref, but they are copies of this method's parameters, so its
        /// changes to them stay here; only isCancel goes back out.
        /// </summary>
        private void OnBeforeExecute(string txt, int val, object x, object y, ref bool isCancel)
        {
            if (beforeHandler != null)
            {
                beforeHandler(txt, val, ref x, ref y, ref isCancel);
            }
        }

        private void OnAfterExecute(string txt, int val, object x, object y)
        {
            if (afterHandler != null)
            {
                afterHandler(txt, val, ref x, ref y);
            }
        }
    }
}
