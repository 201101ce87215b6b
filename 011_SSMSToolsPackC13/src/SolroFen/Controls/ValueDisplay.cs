/*
 * Shows a summary's Primary as the current value and its Secondary as the limit, and colours Line
 * from TableAccessor.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows a current value and a limit
/// </summary>
public partial class ValueDisplay : UserControl
{
    public ValueDisplay()
    {
        InitializeComponent();
        this.Dock = DockStyle.Fill;
    }

    public void UpdateStatus(C13ObjectSummarizer summary)
    {
        Line.BackColor = Color.FromArgb(TableAccessor.IntAt(498));
        Label1.Text = "Current: " + ((C13Tally<object>)summary).Primary.ToString();
        Label2.Text = "Limit: " + summary.Secondary.ToString();
        // Right-aligns the limit label 7 pixels inside the view, using the width its new text
        // gives it.
        Label2.Left = View.Width - Label2.Width - 7;
    }
}
