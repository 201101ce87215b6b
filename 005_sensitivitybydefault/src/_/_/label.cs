/*
 * Rich text box that converts between character offsets and 1-based line and column numbers.
 */
using System.Windows.Forms;

public class EditorTextBox : RichTextBox
{
    public EditorTextBox()
    {
    }

	public void SelectColumnOnLine(int rowNumber, int colNumber)
	{
		if (rowNumber < 1 || colNumber < 1 || base.Lines.Length < rowNumber)
		{
			return;
		}
		// Row 2, column 3 puts the caret two characters past the start of line index 1.
		base.SelectionStart = GetFirstCharIndexFromLine(rowNumber - 1) + colNumber - 1;
		base.SelectionLength = 0;
	}

	public int SelectionColumn => SelectionStart + SelectionLength - GetFirstCharIndexOfCurrentLine() + 1;

	public int SelectionLine => GetLineFromCharIndex(SelectionStart + SelectionLength) + 1;
}
