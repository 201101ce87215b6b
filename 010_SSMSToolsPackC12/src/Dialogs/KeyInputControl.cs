using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The options of the execution-plan analyzer, with a button that runs the analysis on the current query.
/// </summary>
public class KeyInputControl : C12SettingsDialog
{
    public KeyInputControl(Match2.ClickHandler analyze)
        : base("SSMS Tools Pack - Execution Plan Analyzer", SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance())
    {
        Button run = new Button { Name = "analyzeButton", Text = "Analyze", Location = new Point(10, 8), Size = new Size(75, 23) };
        run.Click += (sender, e) => analyze();
        Controls[1].Controls.Add(run);
    }
}
