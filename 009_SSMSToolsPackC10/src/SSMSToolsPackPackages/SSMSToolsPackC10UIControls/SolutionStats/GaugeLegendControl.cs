using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The details of a column of other values in its statistics chart: lowest, highest and the counts of each value.
/// </summary>
public class GaugeLegendControl : UserControl
{
	private readonly Label legendLabel;

	public GaugeLegendControl()
	{
		this.legendLabel = new Label { Name = "legendLabel", AutoSize = true, Location = new Point(3, 3) };
		this.Controls.Add(this.legendLabel);
		this.Dock = DockStyle.Top;
	}

	public void UpdateLabels(ObjectSummary data)
	{
		this.legendLabel.Text = data.Describe();
		this.Height = this.legendLabel.PreferredHeight + 6;
	}
}
