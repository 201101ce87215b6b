// Stand-in: one host command (EnvDTE.Command): its name, key bindings and the bar controls that run it.
using System;
using System.Linq;
using EnvDTE;
using Microsoft.VisualStudio.CommandBars;

namespace Ssms.StandIn
{
    public class HostCommand
    {
        private readonly HostCommands commands;

        public HostCommand(HostCommands commands, string name, AddIn owner, string guid, int id)
        {
            this.commands = commands;
            Name = name;
            Owner = owner;
            Guid = guid;
            ID = id;
        }

        public string Name { get; }

        public string LocalizedName => Name;

        public AddIn Owner { get; }

        public string Guid { get; }

        public int ID { get; }

        public string ButtonText { get; set; }

        public string Tooltip { get; set; }

        public object Bindings { get; set; } = new object[0];

        public bool IsAvailable => true;

        public object Collection => ComProxy.Wrap(typeof(Commands), commands);

        public object DTE => commands.Dte.Dte;

        public object AddControl(object owner, int position)
        {
            HostCommandBar bar = (HostCommandBar)ComProxy.Unwrap(owner);
            HostCommandBarControl control = bar.ControlsHost.AddControl(MsoControlType.msoControlButton, position);
            control.Command = this;
            control.Caption = ButtonText;
            control.TooltipText = Tooltip;
            return ComProxy.Wrap(typeof(CommandBarControl), control);
        }

        public void Delete()
        {
            commands.List.Remove(this);
        }

        public string[] BindingTexts => ((object[])Bindings).Select(Convert.ToString).ToArray();
    }
}
