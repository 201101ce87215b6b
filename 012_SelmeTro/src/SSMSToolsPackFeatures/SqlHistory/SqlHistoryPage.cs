using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The SQL history feature: records the executed queries and saves the open tabs (<see cref="SqlHistoryRecorder"/>),
/// and opens the history search window.
/// </summary>
[ComVisible(false)]
public class SqlHistoryPage : Quadruple
{
	private SqlHistoryRecorder recorder;

	public override ApplicationSettingsBase Settings => HistoryLoggerSettings.a();

	internal override void Attach()
	{
		recorder = new SqlHistoryRecorder(b);
	}

	private bool ShowHistorySearch()
	{
		using (SqlHistorySearchForm form = new SqlHistorySearchForm())
		{
			form.ShowDialog(Doublet.MainWindow);
		}
		return true;
	}

	private bool SaveTabsNow()
	{
		recorder.TabSaver.Save(Path.Combine(HistoryLoggerSettings.a().TabContentSaveMainPath, System.DateTime.Today.ToString("yyyy-MM-dd")));
		return true;
	}
}
