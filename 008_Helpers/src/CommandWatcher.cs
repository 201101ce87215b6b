/*
 * Attaches before and after handlers to DTE command events and reads the binding scope of the
 * Edit.QuickInfo command once, at construction. A command can be looked up by name, where a failed
 * lookup is swallowed and nothing is attached, or it can be passed directly. All attachments go
 * through one CommandEventSubscriber owned by this instance.
 */
using EnvDTE;
using System;

public class CommandWatcher {
    private CommandEventSubscriber subscriber;
    private VsAddIn addIn;
    private string bindingText;
    public CommandWatcher(VsAddIn addIn) {
        this.addIn = addIn;
        this.subscriber = new CommandEventSubscriber();
        this.LoadBindingText();
    }
    public void SubscribeByName(string name, CommandEventSubscriber.BeforeCommandHandler before, CommandEventSubscriber.AfterCommandHandler after) {
        EnvDTE.Command command = null;
        try {
            command = this.addIn.Dte2.Commands.Item(name, -1);
        } catch {

        }
        if (command != null)
            this.SubscribeCommand(command, before, after);
    }
    public void SubscribeCommand(EnvDTE.Command command, CommandEventSubscriber.BeforeCommandHandler before, CommandEventSubscriber.AfterCommandHandler after) {
        try {
            var events = this.addIn.Dte2.Events.get_CommandEvents(command.Guid, command.ID);
            this.subscriber.Subscribe(events, before, after);
        }
        catch (Exception ex) {
            if (command != null) {
                ex.Data.Add("Guid", command.Guid);
                ex.Data.Add("ID", command.ID);
                ex.Data.Add("Name", command.Name);
            }
            // Any failure is rethrown wrapped, with the command's Guid, ID and Name added to the
            // inner exception's Data.
            throw new Exception("Unable to attach command event", ex);
        }
    }
    private void LoadBindingText() {
        // Default kept when the command has no bindings.
        this.bindingText = "^Edit.QuickInfo";
        var command = this.addIn.Dte2.Commands.Item("Edit.QuickInfo", 12);
        if (command != null) {
            var array = ((object[])command.Bindings);
            if (array != null && array.Length != 0) {
                string[] array2 = array[0].ToString().Split(new string[]
                {
                    ":"
                }, StringSplitOptions.RemoveEmptyEntries);
                // Only the first binding is read, and splitting on colons with empty entries
                // dropped turns "Scope::Keys" into ["Scope", "Keys"], so this stores "Scope:".
                this.bindingText = array2[0] + ":";
            }
        }
    }
    public string BindingText => this.bindingText;
}
