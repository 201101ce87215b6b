// Stand-in: the host's command table (EnvDTE.Commands / EnvDTE80.Commands2). Commands an add-in adds are run
// through that add-in's IDTCommandTarget.Exec, with the host's CommandEvents raised around them.
using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;

namespace Ssms.StandIn
{
    [StandsFor(typeof(Commands), typeof(Commands2))]
    public class HostCommands : HostCollection<HostCommand>
    {
        private readonly HostDte dte;

        public HostCommands(HostDte dte)
            : this(dte, new List<HostCommand>())
        {
        }

        private HostCommands(HostDte dte, List<HostCommand> list)
            : base(list, typeof(Command))
        {
            this.dte = dte;
            List = list;
            foreach (string builtIn in new[] { "Query.Execute", "Edit.Find", "File.NewQuery", "Window.NextDocumentWindow", "Edit.ListMembers" })
            {
                list.Add(new HostCommand(this, builtIn, null, Guid.NewGuid().ToString("B"), list.Count + 1));
            }
        }

        public List<HostCommand> List { get; }

        public HostDte Dte => dte;

        public object Item(object index, int id)
        {
            if (index is string name && !List.Any(c => c.Name == name))
            {
                throw new ArgumentException("The command '" + name + "' does not exist.");
            }
            return Item(index);
        }

        public object AddNamedCommand2(AddIn addInInstance, string name, string buttonText, string tooltip, bool msoButton, object bitmap, ref object[] contextUIGUIDs, int vsCommandStatusValue, int commandStyleFlags, vsCommandControlType controlType)
        {
            string fullName = addInInstance.ProgID + "." + name;
            if (List.Any(c => c.Name == fullName))
            {
                throw new ArgumentException("The command '" + fullName + "' already exists.");
            }
            HostCommand command = new HostCommand(this, fullName, addInInstance, Guid.NewGuid().ToString("B"), List.Count + 1)
            {
                ButtonText = buttonText,
                Tooltip = tooltip
            };
            List.Add(command);
            return ComProxy.Wrap(typeof(Command), command);
        }

        public object AddNamedCommand(AddIn addInInstance, string name, string buttonText, string tooltip, bool msoButton, int bitmap, ref object[] contextUIGUIDs, int vsCommandDisabledFlagsValue)
        {
            return AddNamedCommand2(addInInstance, name, buttonText, tooltip, msoButton, bitmap, ref contextUIGUIDs, vsCommandDisabledFlagsValue, 0, vsCommandControlType.vsCommandControlTypeButton);
        }

        public HostCommand Find(string name)
        {
            return List.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>Whether a BeforeExecute listener cancelled the last command run (its default action did not run).</summary>
        public bool LastCancelled { get; private set; }

        /// <summary>Runs a command as SSMS does when it is chosen: BeforeExecute, the owner's Exec, AfterExecute.</summary>
        public bool Run(string name)
        {
            HostCommand command = Find(name);
            if (command == null)
            {
                throw new ArgumentException("The command '" + name + "' does not exist.");
            }
            bool cancel = false;
            dte.Events.RaiseBeforeExecute(command.Guid, command.ID, ref cancel);
            LastCancelled = cancel;
            bool handled = false;
            if (!cancel && command.Owner?.Object is IDTCommandTarget target)
            {
                vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
                object text = null;
                target.QueryStatus(name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
                object varIn = null;
                object varOut = null;
                target.Exec(name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
            }
            else if (!cancel && name == "File.NewQuery")
            {
                // SSMS's New Query: a query window connected as the active one.
                HostWindow from = dte.ActiveWindowHost;
                HostWindow window = dte.OpenQueryWindow("SQLQuery" + (dte.WindowList.Count + 1) + ".sql", "");
                window.Server = from?.Server;
                window.Database = from?.Database;
                handled = true;
            }
            dte.Events.RaiseAfterExecute(command.Guid, command.ID);
            return handled;
        }
    }
}
