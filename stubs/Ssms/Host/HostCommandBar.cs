// Stand-in: one command bar (menu, toolbar or context menu) and its controls.
using System;
using Microsoft.VisualStudio.CommandBars;

namespace Ssms.StandIn
{
    [StandsFor(typeof(CommandBar))]
    public class HostCommandBar
    {
        public HostCommandBar(string name, HostCommandBarControl parent)
        {
            Name = name;
            ParentControl = parent;
            ControlsHost = new HostCommandBarControls(this);
        }

        public string Name { get; set; }

        public string NameLocal => Name;

        public HostCommandBarControl ParentControl { get; }

        public MsoBarPosition Position { get; set; }

        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public int Index { get; set; }

        public HostCommandBarControls ControlsHost { get; }

        public object Controls => ComProxy.Wrap(typeof(CommandBarControls), ControlsHost);

        public object FindControl(object type, object id, object tag, object visible, object recursive)
        {
            foreach (HostCommandBarControl control in ControlsHost.List)
            {
                if (Equals(control.Tag, tag) || (id != null && Equals(control.Id, id)))
                {
                    return ComProxy.Wrap(typeof(CommandBarControl), control);
                }
            }
            return null;
        }

        public void Delete()
        {
            HostDte.Current?.CommandBarsHost.Remove(this);
            ParentControl?.Delete();
        }
    }
}
