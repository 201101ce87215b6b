using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// What to search in the tables of the active window's database: the text (a LIKE pattern part), and the
/// replacement when UPDATE statements are wanted.
/// </summary>
internal sealed class SearchDataDialog : Form
{
	public SearchDataDialog()
	{
		this.Name = "SearchDataDialog";
		this.Text = "Search data in all tables";
		this.Size = new Size(420, 200);
		this.StartPosition = FormStartPosition.CenterParent;
		this.SearchTextBox = new TextBox { Name = "searchTextBox", Location = new Point(120, 12), Width = 270 };
		this.ReplaceTextBox = new TextBox { Name = "replaceTextBox", Location = new Point(120, 42), Width = 270 };
		this.GenerateReplaceCheckBox = new CheckBox { Name = "generateReplaceCheckBox", Text = "Generate UPDATE statements", Location = new Point(120, 72), AutoSize = true };
		Button okButton = new Button { Name = "okButton", Text = "Search", DialogResult = DialogResult.OK, Location = new Point(230, 110) };
		Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(315, 110) };
		this.Controls.AddRange(new Control[]
		{
			new Label { Text = "Search for:", Location = new Point(12, 15), AutoSize = true },
			new Label { Text = "Replace with:", Location = new Point(12, 45), AutoSize = true },
			this.SearchTextBox, this.ReplaceTextBox, this.GenerateReplaceCheckBox, okButton, cancelButton,
		});
		this.AcceptButton = okButton;
		this.CancelButton = cancelButton;
	}

	public TextBox SearchTextBox { get; }

	public TextBox ReplaceTextBox { get; }

	public CheckBox GenerateReplaceCheckBox { get; }
}
