/*
 * Looks up host commands by name and subscribes before-execute and query handlers to their events
 * through a CommandEventRegistry owned by this instance. BindCommand resolves the name and returns
 * quietly when the lookup throws or yields null, then hands off to AttachEvents. AttachEvents
 * wraps any failure in a new exception whose inner exception carries the command's ID, Guid and
 * Name in its Data. The constructor also derives a scope string from the first key binding of one
 * command and exposes it through BindingScope.
 */
using System;

public class CommandBinding
{
    private CommandEventRegistry eventRegistry;

    private ToolsAddIn addIn;
    private string bindingScope = null;

    public CommandBinding(ToolsAddIn sl)
    {
        addIn = sl;
        eventRegistry = new CommandEventRegistry();
        this.LoadBindingScope();
    }

    /// <summary>
    /// A name the host cannot resolve is skipped without error, because the lookup's exception is
    /// swallowed and a null command returns early.
    /// </summary>
    public void BindCommand(string name, CommandEventRegistry.CommandBeforeExecuteHandler identifierKind, CommandEventRegistry.CommandQueryHandler commandHandler)
    {
        EnvDTE.Command command = null;
        try
        {
            command = addIn.Dte.Commands.Item(name);
        }
        catch
        {
        }

        if (command == null)
        {
            return;
        }

        this.AttachEvents(command, identifierKind, commandHandler);
    }

    public void AttachEvents(EnvDTE.Command command, CommandEventRegistry.CommandBeforeExecuteHandler identifierKind, CommandEventRegistry.CommandQueryHandler commandHandler)
    {
        EnvDTE.CommandEvents commandEvents = null;
        try
        {
            commandEvents = addIn.Dte.Events.get_CommandEvents(command.Guid, command.ID);
            eventRegistry.AddCommandSubscription(commandEvents, identifierKind, commandHandler);
        }
        catch (Exception ex)
        {
            // When a null command is passed in directly, command.Guid throws inside the try. This
            // guard keeps the catch from throwing again, so the wrapping exception still surfaces,
            // just without the extra data.
            if (command != null)
            {
                ex.Data.Add(StringTable.ff(38561), command.ID);
                ex.Data.Add(StringTable.ff(38587), command.Guid);
                ex.Data.Add(StringTable.ff(38543), command.Name);
            }

            throw new Exception(StringTable.ff(38531), ex);
        }
    }

    private void LoadBindingScope()
    {
        // The default scope is assigned first, so BindingScope keeps it whenever the command is
        // missing or has no bindings.
        bindingScope = StringTable.ff(38645);

        EnvDTE.Command command = addIn.Dte.Commands.Item(StringTable.ff(38604), 8);
        if (command == null)
        {
            return;
        }

        object[] bindings = (object[])command.Bindings;
        if (bindings == null)
        {
            return;
        }

        if (bindings.Length == 0)
        {
            return;
        }

        // Only the first binding is used. A binding text of the form X<sep>Y yields X<sep>.
        // RemoveEmptyEntries drops a leading empty piece, so a text that starts with the separator
        // yields the part after it. An empty text leaves no parts, so parts[0] throws.
        string firstBinding = bindings[0].ToString();
        string[] parts = firstBinding.Split(new string[] { StringTable.ff(38437) }, StringSplitOptions.RemoveEmptyEntries);
        bindingScope = parts[0] + StringTable.ff(38437);
    }

    public string BindingScope
    {
        get
        {
            return bindingScope;
        }
    }
}
