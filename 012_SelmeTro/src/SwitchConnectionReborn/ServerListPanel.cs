using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The switch-connection panel: one entry a server; entries can be dragged to reorder them, and a confirmed
/// entry switches the active query window to its connection.
/// </summary>
public class ServerListPanel : UserControl
{
    private readonly FlowLayoutPanel entriesPanel;

    public ServerListPanel()
    {
        Name = "ServerListPanel";
        entriesPanel = new FlowLayoutPanel { Name = "entriesPanel", Dock = DockStyle.Fill, AutoScroll = true };
        entriesPanel.DragOver += (sender, e) => e.Effect = e.Data.GetDataPresent(typeof(ServerEntryControl)) ? DragDropEffects.Move : DragDropEffects.None;
        entriesPanel.DragDrop += OnEntryDropped;
        Controls.Add(entriesPanel);
    }

    internal ServerInfo SelectedServer { get; private set; }

    public event EventHandler ServerSelected;

    internal IList<ServerEntryControl> Entries => entriesPanel.Controls.OfType<ServerEntryControl>().ToList();

    internal void AddServer(ServerInfo info)
    {
        ServerEntryControl entry = new ServerEntryControl();
        entriesPanel.Controls.Add(entry);
        entry.ShowServer(info);
    }

    // An entry starts being dragged: the panel takes drops.
    internal void e()
    {
        entriesPanel.AllowDrop = true;
    }

    // An entry was confirmed: the active window switches to its connection.
    internal void d(ServerInfo info)
    {
        SelectedServer = info;
        bnd.z.j(info.c);
        ServerSelected?.Invoke(this, EventArgs.Empty);
    }

    private void OnEntryDropped(object sender, DragEventArgs args)
    {
        ServerEntryControl entry = (ServerEntryControl)args.Data.GetData(typeof(ServerEntryControl));
        Control target = entriesPanel.GetChildAtPoint(entriesPanel.PointToClient(new System.Drawing.Point(args.X, args.Y)));
        entriesPanel.Controls.SetChildIndex(entry, target == null ? entriesPanel.Controls.Count - 1 : entriesPanel.Controls.GetChildIndex(target));
        entriesPanel.AllowDrop = false;
    }
}
