/*
 * Keeps one process-wide static table that maps each editor command ID to an ordered list of
 * handler delegates. Handlers are appended per ID and removed by delegate equality. GetHandlers
 * reads them back, returning the live list for a known ID or a new empty list otherwise.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;

public class CommandRouter
{
    private static Dictionary<VSConstants.VSStd2KCmdID, IList<CommandHandler>> handlers;
    public delegate bool CommandHandler(VSConstants.VSStd2KCmdID nCmdId,IVsTextView p1,IntPtr p2);

    static CommandRouter()
    {
        handlers = new Dictionary<VSConstants.VSStd2KCmdID, IList<CommandHandler>>();
    }

    public static void AddHandlers(VSConstants.VSStd2KCmdID[] commandIds, CommandHandler c)
    {
        foreach (var commandId in commandIds)
        {
            AddHandler(commandId, c);
        }
    }

    public static void AddHandler(VSConstants.VSStd2KCmdID commandID, CommandHandler filter)
    {
        if (!handlers.ContainsKey(commandID))
        {
            handlers.Add(commandID, new List<CommandHandler>());
        }

        // Duplicates are not checked, so the same delegate added twice appears twice; Remove then
        // takes out one occurrence per call.
        handlers[commandID].Add(filter);
    }

    public static void RemoveHandler(VSConstants.VSStd2KCmdID commandID, CommandHandler filter)
    {
        if (handlers.ContainsKey(commandID))
        {
            handlers[commandID].Remove(filter);
        }
    }

    /// <summary>
    /// For a known ID the stored list itself is returned, so changes a caller makes to it alter
    /// routing. An unknown ID gets a fresh empty list that is never stored.
    /// </summary>
    public static IList<CommandHandler> GetHandlers(VSConstants.VSStd2KCmdID commandId)
    {
        if (handlers.ContainsKey(commandId))
        {
            return handlers[commandId];
        }

        return new List<CommandHandler>();
    }
}
