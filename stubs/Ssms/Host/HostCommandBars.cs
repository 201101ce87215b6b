// Stand-in: the host's command bars (Microsoft.VisualStudio.CommandBars.CommandBars): SSMS's menu bar with its
// menus, its toolbars and context menus, by name; add-ins add bars and controls to them.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.CommandBars;

namespace Ssms.StandIn
{
    [StandsFor(typeof(CommandBars), typeof(_CommandBars))]
    public class HostCommandBars : HostCollection<HostCommandBar>
    {
        public HostCommandBars()
            : this(new List<HostCommandBar>())
        {
        }

        private HostCommandBars(List<HostCommandBar> list)
            : base(list, typeof(CommandBar))
        {
            List = list;
            HostCommandBar menuBar = Add("MenuBar", MsoBarPosition.msoBarTop);
            foreach (string menu in new[] { "File", "Edit", "View", "Query", "Tools", "Window", "Help" })
            {
                HostCommandBarControl popup = menuBar.ControlsHost.AddControl(MsoControlType.msoControlPopup, 0);
                popup.Caption = menu;
                List.Add(popup.Bar);
            }
            foreach (string bar in new[] { "Standard", "SQL Editor", "Code Window", "SQL Files Editor Context", "Object Explorer", "Results Grid", "Context Menus" })
            {
                Add(bar, bar.Contains("Context") || bar == "Code Window" ? MsoBarPosition.msoBarPopup : MsoBarPosition.msoBarTop);
            }
        }

        public List<HostCommandBar> List { get; }

        public object this[object index] => Item(index);

        public HostCommandBar Add(string name, MsoBarPosition position)
        {
            HostCommandBar bar = new HostCommandBar(name, null) { Position = position };
            List.Add(bar);
            return bar;
        }

        public object Add(object name, object position = null, object menuBar = null, object temporary = null)
        {
            return ComProxy.Wrap(typeof(CommandBar), Add(Convert.ToString(name), position is MsoBarPosition p ? p : MsoBarPosition.msoBarTop));
        }

        public void Remove(HostCommandBar bar)
        {
            List.Remove(bar);
        }

        public HostCommandBar Find(string name)
        {
            return List.FirstOrDefault(b => b.Name == name);
        }
    }
}
