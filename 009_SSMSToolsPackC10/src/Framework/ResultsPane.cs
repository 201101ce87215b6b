using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The results pane of the active query window (Host.ResultsView.Frame.Panel.Grids, Host.Editor.ResultsControl):
/// its results grids, as of the last Refresh.
/// </summary>
public class ResultsPane
{
	private readonly C10Host host;

	private SqlScriptEditorControl editor;

	internal ResultsPane(C10Host host)
	{
		this.host = host;
	}

	public ResultsPane Frame => this;

	public ResultsPane Panel => this;

	/// <summary>Takes up the active window's results.</summary>
	public void Refresh()
	{
		this.editor = this.host.ActiveEditor;
	}

	public IList<GridControl> Grids => (this.editor ?? this.host.ActiveEditor)?.Grids ?? new List<GridControl>();

	public ResultsPane f => this;

	public IList<GridControl> c => Grids;

	public Control ResultsControl => this.host.ActiveEditor?.ResultsControl;
}
