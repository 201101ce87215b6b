/*
 * Keeps a process-wide table from editor command IDs to handler lists, held in a static dictionary
 * that the static constructor creates once. Callers register one handler for one or many commands,
 * remove it, or fetch a command's list. The list returned is the stored one, so changing it
 * changes the table.
 */
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;
using System;
using System.Collections.Generic;

public class CommandRegistry2 {
    public delegate bool CommandHandler(VSConstants.VSStd2KCmdID command, IVsTextView view, IntPtr input);
    private static Dictionary<VSConstants.VSStd2KCmdID, IList<CommandHandler>> handlers;
    static CommandRegistry2() {
        CommandRegistry2.handlers = new Dictionary<VSConstants.VSStd2KCmdID, IList<CommandHandler>>();
    }
    public static void RegisterAll(VSConstants.VSStd2KCmdID[] commands, CommandHandler handler) {
        VSConstants.VSStd2KCmdID[] list = commands;
        for (int index = 0; index < list.Length; index++)
            CommandRegistry2.Register(list[index], handler);
    }

    public static void Register(VSConstants.VSStd2KCmdID command, CommandHandler handler) {
        if (!CommandRegistry2.handlers.ContainsKey(command))
            CommandRegistry2.handlers.Add(command, new List<CommandHandler>());
        // Duplicates are kept, so registering a handler twice adds it twice, and Unregister
        // removes only one occurrence.
        CommandRegistry2.handlers[command].Add(handler);
    }
    public static void Unregister(VSConstants.VSStd2KCmdID command, CommandHandler handler) {
        if (CommandRegistry2.handlers.ContainsKey(command))
            CommandRegistry2.handlers[command].Remove(handler);
    }
    public static IList<CommandHandler> GetHandlers(VSConstants.VSStd2KCmdID command) {
        if (CommandRegistry2.handlers.ContainsKey(command))
            return CommandRegistry2.handlers[command];
        else 
            return new List<CommandHandler>();
    }
}
