/*
 * Keeps IDE command event subscriptions in a list and forwards before-execute and after-execute
 * notifications to the callers' delegates, passing the event's by-value arguments as ref
 * parameters.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.VisualStudio.CommandBars;

[ComVisible(false)]
public partial class CommandEventRegistry
{
	private partial class CommandSubscription
	{
		private CommandEvents commandEvents;

		private BeforeCommandHandler beforeHandler;

		private AfterCommandHandler afterHandler;

		private void OnBeforeExecute(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
		{
			if (beforeHandler != null)
			{
				// The handler receives customIn and customOut by ref, but any change it makes
				// stays in this method's local copies; only cancelDefault flows back to the
				// caller.
				beforeHandler(guid, id, ref customIn, ref customOut, ref cancelDefault);
			}
		}

		private void OnAfterExecute(string guid, int id, object customIn, object customOut)
		{
			if (afterHandler != null)
			{
				afterHandler(guid, id, ref customIn, ref customOut);
			}
		}
	}

	/// <summary>
	/// Nothing in the registry removes entries, so each Subscribe call keeps its subscription, and
	/// the event object it holds, for the registry's lifetime.
	/// </summary>
	private List<CommandSubscription> subscriptions;

	public CommandEventRegistry()
	{
		subscriptions = new List<CommandSubscription>();
	}

	public void Subscribe(CommandEvents commandEvents, BeforeCommandHandler beforeHandler, AfterCommandHandler afterHandler)
	{
		CommandSubscription item = new CommandSubscription(commandEvents, beforeHandler, afterHandler);
		subscriptions.Add(item);
	}

	public delegate void BeforeCommandHandler(string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault);

	public delegate void AfterCommandHandler(string guid, int id, ref object customIn, ref object customOut);
}
