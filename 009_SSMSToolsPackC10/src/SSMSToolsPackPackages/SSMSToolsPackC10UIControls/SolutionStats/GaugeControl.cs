using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The details of a numeric column in its statistics chart: the measured values, one a line.
/// </summary>
public class GaugeControl : UserControl
{
	private readonly Label valuesLabel;

	public GaugeControl()
	{
		this.valuesLabel = new Label { Name = "valuesLabel", AutoSize = true, Location = new Point(3, 3) };
		this.Controls.Add(this.valuesLabel);
		this.Dock = DockStyle.Top;
	}

	public void UpdateGauge(MeasuredValue data)
	{
		this.valuesLabel.Text = data.Describe();
		this.Height = this.valuesLabel.PreferredHeight + 6;
	}
}
