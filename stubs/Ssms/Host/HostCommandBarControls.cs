// Stand-in: the controls of a command bar (Microsoft.VisualStudio.CommandBars.CommandBarControls).
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.CommandBars;

namespace Ssms.StandIn
{
    [StandsFor(typeof(CommandBarControls))]
    public class HostCommandBarControls : HostCollection<HostCommandBarControl>
    {
        public HostCommandBarControls(HostCommandBar bar)
            : this(bar, new List<HostCommandBarControl>())
        {
        }

        private HostCommandBarControls(HostCommandBar bar, List<HostCommandBarControl> list)
            : base(list, typeof(CommandBarControl))
        {
            Bar = bar;
            List = list;
        }

        public HostCommandBar Bar { get; }

        public List<HostCommandBarControl> List { get; }

        public object this[object index] => Item(index);

        public object Add(object type, object id = null, object parameter = null, object before = null, object temporary = null)
        {
            int position = before is int b ? b : 0;
            HostCommandBarControl control = AddControl(type is MsoControlType t ? t : MsoControlType.msoControlButton, position);
            control.Id = id is int i ? i : 0;
            control.Parameter = Convert.ToString(parameter);
            return ComProxy.Wrap(typeof(CommandBarControl), control);
        }

        public HostCommandBarControl AddControl(MsoControlType type, int position)
        {
            HostCommandBarControl control = new HostCommandBarControl(this, type);
            if (position >= 1 && position <= List.Count)
            {
                List.Insert(position - 1, control);
            }
            else
            {
                List.Add(control);
            }
            return control;
        }
    }
}
