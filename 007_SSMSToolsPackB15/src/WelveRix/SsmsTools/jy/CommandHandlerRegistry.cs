/*
 * Keeps a process-wide static map from editor command ids to lists of handler delegates, so code
 * elsewhere can look up who wants each command. A list is created lazily on the first Register for
 * its id, and RegisterAll just repeats Register for each id in the array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Shell.Interop;

public class CommandHandlerRegistry
{
       public delegate bool CommandHandler(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID commandId, IVsTextView textView, IntPtr parameter);
    private static Dictionary<Microsoft.VisualStudio.VSConstants.VSStd2KCmdID, IList<CommandHandlerRegistry.CommandHandler>> handlers;
        
    static CommandHandlerRegistry()
    {
        handlers = new Dictionary<Microsoft.VisualStudio.VSConstants.VSStd2KCmdID, IList<CommandHandler>>();
    }
    
    //registreer voor meerder Command ids
	public static void RegisterAll(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID[] commandIds, CommandHandler handler)
	{
        foreach(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID commandId in commandIds)
        {
        	Register(commandId, handler);
        }
    }
    
    
    
    public static void Register(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID commandId, CommandHandler handler)
    {
        if(handlers.ContainsKey(commandId) == false)
        {
        	handlers.Add(commandId, new List<CommandHandler>());
        }
        
        // Duplicates are not checked, so registering the same handler twice makes it appear twice,
        // and Unregister then removes only one occurrence.
        handlers[commandId].Add(handler);
    }
    
    public static void Unregister(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID commandId, CommandHandler handler)
    {
        if(handlers.ContainsKey(commandId))
        {
            handlers[commandId].Remove(handler);
        }
    }
    
    
    public static IList<CommandHandler> GetHandlers(Microsoft.VisualStudio.VSConstants.VSStd2KCmdID commandId)
    {
        // For a known id the stored list itself is returned, so changes made by the caller alter
        // the registry; unknown ids get a fresh empty list that is not stored.
        if(handlers.ContainsKey(commandId))
        {
            return handlers[commandId];
        }
        
        return new List<CommandHandlerRegistry.CommandHandler>();
    }
}
