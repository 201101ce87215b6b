using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks for a tab's new name, offering the other tabs' names as completions.
/// </summary>
public class WordCheckDialog : Form
{
    private readonly TextBox input;

    public WordCheckDialog(string currentName, List<string> otherNames)
    {
        Text = "Rename Tab";
        ClientSize = new Size(320, 70);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        StartPosition = FormStartPosition.Manual;
        input = new TextBox { Name = "inputTextBox", Text = currentName, Location = new Point(10, 10), Width = 300 };
        input.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        input.AutoCompleteSource = AutoCompleteSource.CustomSource;
        input.AutoCompleteCustomSource.AddRange(otherNames.ToArray());
        Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(154, 40) };
        Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 40) };
        Controls.Add(input);
        Controls.Add(ok);
        Controls.Add(cancel);
        AcceptButton = ok;
        CancelButton = cancel;
    }

    public string InputText
    {
        get { return input.Text; }
    }
}
