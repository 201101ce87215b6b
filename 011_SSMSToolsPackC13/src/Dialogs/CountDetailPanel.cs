using System.Drawing;
using System.Windows.Forms;

/// <summary>The detail view of a count statistic (ThroughputReport): its ranges, average, peak and deviation.</summary>
internal sealed class CountDetailPanel : UserControl
{
    private readonly Label detailsLabel = new Label { Name = "detailsLabel", AutoSize = true, Location = new Point(3, 3) };

    public CountDetailPanel()
    {
        Controls.Add(detailsLabel);
        Height = 96;
    }

    public void a(ThroughputReport report)
    {
        detailsLabel.Text = string.Join(System.Environment.NewLine,
            "Length: " + report.LatencyRange.Key + " - " + report.LatencyRange.Value,
            "Words: " + report.ThroughputRange.Key + " - " + report.ThroughputRange.Value,
            "Average: " + GridDataOperationsSettingsPage.FormatDecimal(report.Average),
            "Peak: " + GridDataOperationsSettingsPage.FormatDecimal(report.Peak),
            "Deviation: " + GridDataOperationsSettingsPage.FormatDecimal(report.Deviation));
        Height = detailsLabel.PreferredHeight + 6;
    }
}
