using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows a longer text (the history search's tips) in a read-only box.
/// </summary>
public class MessageForm : Form
{
    public MessageForm(string message)
    {
        Text = "SSMS Tools Pack";
        ClientSize = new Size(520, 360);
        StartPosition = FormStartPosition.CenterParent;
        TextBox box = new TextBox { Name = "messageTextBox", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = message };
        Button close = new Button { Name = "closeButton", Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
        Controls.Add(box);
        Controls.Add(close);
        AcceptButton = close;
        CancelButton = close;
    }
}
