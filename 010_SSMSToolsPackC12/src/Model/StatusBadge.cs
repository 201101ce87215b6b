using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The plan analyzer's summary badge: the highest warning score as a coloured bar, with a tooltip; grey when
/// the plan has no warnings.
/// </summary>
public class StatusBadge : UserControl
{
    private readonly Panel bar = new Panel();
    private readonly Label valueLabel = new Label();
    private readonly ToolTip toolTip = new ToolTip();
    private bool active;

    public StatusBadge()
    {
        Size = new Size(200, 24);
        bar.Dock = DockStyle.Left;
        valueLabel.Dock = DockStyle.Fill;
        valueLabel.TextAlign = ContentAlignment.MiddleLeft;
        Controls.Add(valueLabel);
        Controls.Add(bar);
    }

    public void SetActive(bool value)
    {
        active = value;
        bar.BackColor = active ? bar.BackColor : Color.LightGray;
        if (!active)
        {
            valueLabel.Text = "";
            bar.Width = 0;
        }
    }

    public void SetToolTipText(string text)
    {
        toolTip.SetToolTip(this, text);
        toolTip.SetToolTip(valueLabel, text);
    }

    /// <summary>Shows a score (0..1): the bar's width and colour (green to 0.5, orange to 2/3, red above).</summary>
    public void ApplyValue(double score)
    {
        bar.Width = (int)(Width * System.Math.Max(0, System.Math.Min(1, score)));
        bar.BackColor = score <= 0.5 ? Color.Green : score <= 2.0 / 3.0 ? Color.Orange : Color.Red;
        valueLabel.Text = (score * 100).ToString("0") + " %";
    }
}
