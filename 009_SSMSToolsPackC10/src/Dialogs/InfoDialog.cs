using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// What the INSERT-statement and export commands do and where they put their result.
/// </summary>
internal sealed class InfoDialog : Form
{
	public InfoDialog()
	{
		this.Name = "InfoDialog";
		this.Text = "Generate Insert Statements";
		this.Size = new Size(460, 260);
		this.StartPosition = FormStartPosition.CenterParent;
		Label infoLabel = new Label
		{
			Name = "infoLabel",
			Dock = DockStyle.Fill,
			Padding = new Padding(8),
			Text = "Insert statements are made from the focused results grid: from the selected cell, the selected rows, "
				+ "one grid or all grids, and from the data of tables. The first command of each pair puts them at the top "
				+ "of the active query window, the second copies them to the clipboard. The settings (batch size, GO, "
				+ "identity insert, binary limits) are under SSMS Tools - Settings."
		};
		Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
		this.Controls.Add(infoLabel);
		this.Controls.Add(okButton);
		this.AcceptButton = okButton;
	}
}
