/*
 * Subscribes before and after callbacks to Visual Studio commands through the DTE events model,
 * handing them to a CommandEventRegistry. WatchCommand looks a command up by name and silently
 * skips it if the lookup throws or finds nothing, while AdviseCommand rethrows any subscribe
 * failure wrapped with the command's identity. At construction it also derives a key-binding scope
 * prefix from the Git.Commit command.
 */
using System;
using EnvDTE;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;

public class CommandWatcher
{
    private CommandEventRegistry eventRegistry;
    private VisualStudioAddIn addIn;
    private string commandName;

    public CommandWatcher(VisualStudioAddIn addIn)
    {
        this.addIn = addIn;
        eventRegistry = new CommandEventRegistry();
        LoadCommandName();
    }
    
    public void WatchCommand(string name, CommandEventRegistry.BeforeCommandHandler before, CommandEventRegistry.AfterCommandHandler after)
    {
         EnvDTE.Command command = null;
         
        try
        {
            command = addIn.Dte.Commands.Item(name);
        }
        catch{}
        
        if(command != null)
        {
            AdviseCommand(command, before, after);
        }
    }

    public void AdviseCommand(EnvDTE.Command command, CommandEventRegistry.BeforeCommandHandler before, CommandEventRegistry.AfterCommandHandler after)
    {
        try
        {
            EnvDTE.CommandEvents events = addIn.Dte.Events.get_CommandEvents(command.Guid, command.ID);
            eventRegistry.Subscribe(events, before, after);
        }catch(Exception ex)
        {
            if(command != null)
            {
                // Attaches the command's GUID, ID and name to the inner exception's Data so the
                // wrapped error shows which command failed.
                ex.Data.Add("GUID", command.Guid);
                ex.Data.Add("ID", command.ID);
                ex.Data.Add("Name", command.Name);
            }
            throw new Exception("dbcmd could not register some event", ex);
        }
    }
    
    private void LoadCommandName()
    {
        this.commandName = "";
        
        	EnvDTE.Command command = null;
        	try
        	{
        		command = addIn.Dte.Commands.Item("Git.Commit", 1);
        	}
        	catch{}
            
            if(command != null && command.Bindings != null && ((object[])command.Bindings).Length > 0)
            {
                // Takes the scope part of the first binding: a binding such as
                // Global::Ctrl+Shift+C gives Global::. If the command is missing or unbound,
                // CommandName stays the empty string set above.
                this.commandName = ((object[])command.Bindings)[0].ToString().Split(new string[]{"::"}, StringSplitOptions.RemoveEmptyEntries)[0]+"::";
            }
    }


    public string CommandName
    {
        get{return commandName;}
    }
}
