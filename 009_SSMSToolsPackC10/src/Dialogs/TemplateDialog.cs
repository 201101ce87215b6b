using System.Windows.Forms;
using SSMSToolsPackFeatures.NewQueryTemplate;

/// <summary>
/// The new-query template (text and caret position) with a preview of its replacement texts filled in.
/// </summary>
internal sealed class TemplateDialog : SettingsDialog
{
	public TemplateDialog(PageCache pageCache)
		: base("New Query Template", NewQueryTemplateSettings.Current())
	{
		AddButton("previewButton", "Preview", (sender, e) => MessageBox.Show(this, pageCache.ReplaceText(NewQueryTemplateSettings.Current().NewQueryTemplate, Tie.GetConnectionName(Tie.ConnectionManager.CurrentUIConnectionInfo)), this.Text));
	}
}
