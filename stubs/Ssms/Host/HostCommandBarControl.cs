// Stand-in: one command bar control: a button (bound to a command or with a Click handler), a popup with a bar of
// its own, or a combo box.
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.CommandBars;

namespace Ssms.StandIn
{
    public class HostCommandBarControl : IHostCasts
    {
        private readonly HostCommandBarControls owner;
        private string caption;

        public HostCommandBarControl(HostCommandBarControls owner, MsoControlType type)
        {
            this.owner = owner;
            Type = type;
            if (type == MsoControlType.msoControlPopup)
            {
                Bar = new HostCommandBar(null, this);
            }
        }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public MsoControlType Type { get; }

        public HostCommandBar Bar { get; }

        public object CommandBar => Bar == null ? null : ComProxy.Wrap(typeof(CommandBar), Bar);

        public object Controls => Bar?.Controls;

        public object Parent => ComProxy.Wrap(typeof(CommandBar), owner.Bar);

        public HostCommand Command { get; set; }

        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                if (Bar != null && Bar.Name == null)
                {
                    Bar.Name = value?.Replace("&", "");
                }
            }
        }

        public string TooltipText { get; set; }

        public string Tag { get; set; }

        public int Id { get; set; }

        public string Parameter { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public bool BeginGroup { get; set; }

        public int Index => owner.List.IndexOf(this) + 1;

        public MsoButtonStyle Style { get; set; }

        public int FaceId { get; set; }

        public string Text { get; set; }

        public List<string> ListItems { get; } = new List<string>();

        public void AddItem(string text, object index)
        {
            ListItems.Add(text);
        }

        public void Clear()
        {
            ListItems.Clear();
        }

        public void Delete(object temporary = null)
        {
            owner.List.Remove(this);
        }

        /// <summary>What choosing the control does: its Click handlers, then its command.</summary>
        public void Execute()
        {
            bool cancel = false;
            Click?.Invoke((CommandBarButton)ComProxy.Wrap(typeof(CommandBarButton), this), ref cancel);
            if (!cancel && Command != null)
            {
                HostDte.Current.Commands.Run(Command.Name);
            }
        }

        public bool CanCastTo(Type type)
        {
            if (type == typeof(CommandBarPopup))
            {
                return Bar != null;
            }
            if (type == typeof(CommandBarComboBox))
            {
                return Type == MsoControlType.msoControlComboBox || Type == MsoControlType.msoControlDropdown;
            }
            return type == typeof(CommandBarControl) || type == typeof(CommandBarButton) || type == typeof(_CommandBarButtonEvents_Event);
        }
    }
}
